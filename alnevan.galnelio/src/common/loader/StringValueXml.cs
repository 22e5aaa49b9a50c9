/*
 * Element names Value and Values, singular and plural, for string values.
 */
namespace alnevan.galnelio.common.loader
{
    public static class StringValueXml
    {
        public const string Value = "Value";
        public const string Values = "Values";
    }
}
