/*
 * Element and attribute names for conditionals. ComparisonType, DateType and DateOffsetType hold
 * the same text as the enum type names in the condition namespace, and Conditional and
 * Conditionals form a singular and plural pair.
 */
namespace alnevan.galnelio.condition.loader
{
    public static class ConditionalXml
    {
        public const string Name = "Name";
        public const string Target = "Target";
        public const string Conditional = "Conditional";
        public const string ComparisonType = "ComparisonType";
        public const string DateType = "DateType";
        public const string DateOffsetType = "DateOffsetType";
        public const string Conditionals = "Conditionals";
        public const string Parameter = "Parameter";
        public const string DataType = "DataType";
        public const string HostScript = "HostScript";
        public const string PlatformScript = "PlatformScript";
    }
}
