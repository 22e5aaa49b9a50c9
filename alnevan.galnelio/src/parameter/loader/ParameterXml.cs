/*
 * String names for parameters: one parameter, the list of them, and the name, value, when, data
 * type and path fields.
 */
namespace alnevan.galnelio.parameter.loader
{
    public static class ParameterXml
    {
        public const string Parameter = "Parameter";
        public const string Parameters = "Parameters";
        public const string Name = "Name";
        public const string Value = "Value";
        public const string When = "When";
        public const string DataType = "DataType";
        public const string Path = "Path";
    }
}
