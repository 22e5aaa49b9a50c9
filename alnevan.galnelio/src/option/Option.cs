using alnevan.galnelio.property;

namespace alnevan.galnelio.option
{
    /// <summary>
    /// <see cref="Option"/> instance
    /// </summary>
    public class Option : Propertied
    {
        /// <summary>
        /// Set/Get option Name
        /// </summary>
        public string Name()
        { return Properties.String(Names.Name); }

        /// <summary>
        /// Set/Get option Name
        /// </summary>
        public Option Name(string name)
        { Properties.String(Names.Name, name); return this; }

        /// <summary>
        /// Set/Get option Value
        /// </summary>
        public string Value()
        { return Properties.String(Names.Value); }

        /// <summary>
        /// Set/Get option Value
        /// </summary>
        public Option Value(string value)
        { Properties.String(Names.Value, value); return this; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Option(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Wraps an existing property collection, used when the option collection builds options
        /// from stored data.
        /// </summary>
        public Option(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Names used for field instances
        /// </summary>
        private static class Names
        {
            public const string Name = "Name";
            public const string Value = "Value";
        }
    }
}
