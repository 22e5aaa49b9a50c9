namespace alnevan.galnelio.data
{
    /// <summary>
    /// Limits a data source to the records matched from another source.
    /// </summary>
    public class In
    {
        public string MatchFrom { get; set; }
        public string MatchTo { get; set; }
        public string MatchEntityDef { get; set; }
        public string MatchPartition { get; set; }

        public In()
        {
        }

        public In(In inValue)
        {
            MatchFrom = inValue.MatchFrom;
            MatchTo = inValue.MatchTo;
            MatchEntityDef = inValue.MatchEntityDef;
            MatchPartition = inValue.MatchPartition;
        }
    }
}
