namespace alnevan.galnelio.entity.data.lookup
{
    /// <summary>
    /// One value of a lookup list, its label, its place in the list and the value it falls under.
    /// </summary>
    public class LookupListValue
    {
        public string Value { get; set; }
        public string Label { get; set; }
        public long DisplayOrder { get; set; }
        public string ParentValue { get; set; }

        public LookupListValue()
        {
        }

        public LookupListValue(LookupListValue lookupListValue)
        {
            Value = lookupListValue.Value;
            Label = lookupListValue.Label;
            DisplayOrder = lookupListValue.DisplayOrder;
            ParentValue = lookupListValue.ParentValue;
        }
    }
}
