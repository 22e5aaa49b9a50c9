namespace alnevan.galnelio.data
{
    /// <summary>
    /// A source a data source reads from: an entity def, another data source, a list, and so on.
    /// </summary>
    public class From
    {
        public FromSourceType Type { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string EntityDef { get; set; }
        public string PartitionScope { get; set; }

        public From()
        {
        }

        public From(FromSourceType type, string name)
        {
            Type = type;
            Name = name;
        }

        public From(From from)
        {
            Type = from.Type;
            Name = from.Name;
            Alias = from.Alias;
            EntityDef = from.EntityDef;
            PartitionScope = from.PartitionScope;
        }
    }
}
