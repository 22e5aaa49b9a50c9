using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.option
{
    /// <summary>
    /// <see cref="Option"/> collection instance
    /// </summary>
    public class OptionCollection : PropertiedCollection<Option>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OptionCollection(string name)
            : base(name, createOption)
        {
        }

        /// <summary>
        /// Builds the collection from stored properties, creating each option through createOption.
        /// </summary>
        public OptionCollection(PropertyCollection properties)
            : base(properties, createOption)
        {
        }

        /// <summary>
        /// Adds a new <see cref="Option"/>, replacing any pre-existing option of the same name
        /// </summary>
        public void AddOrReplace(Option option)
        {
            // find pre-existing options with same name
            var existingOption = this.FirstOrDefault(o => o.Name() == option.Name());
            // Only the first option with the same name is removed, so earlier duplicates beyond
            // one survive.
            if (existingOption != null)
            {
                // remove pre-existing option
                this.Remove(existingOption);
            }

            // add the new option
            this.Add(option);
        }
        
        /// <summary>
        /// Gets the boolean value of an option's value
        /// </summary>
        public bool? GetBoolean(string name)
        {
            // Name matching is exact and case-sensitive; the first match wins.
            var option = this.FirstOrDefault(o => o.Name() == name);
            if (option == null)
            {
                return null;
            }

            bool value;
            // Values other than "true" or "false", ignoring case and surrounding spaces, give null
            // just like a missing option.
            if (!bool.TryParse(option.Value(), out value))
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Creates a new <see cref="Option"/>
        /// </summary>
        private static Option createOption(PropertyCollection properties)
        {
            return new Option(properties);
        }

        private static class Names
        {
            public const string Options = "Options";
            public const string Boolean = "Boolean";
        }

    }
}
