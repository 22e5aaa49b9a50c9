namespace alnevan.galnelio.utility
{
    public static class StringExtensions
    {
        /// <summary>
        /// The enum member the text names; empty or unknown text gives defaultValue.
        /// </summary>
        public static TEnum Parse<TEnum>(this string value, TEnum defaultValue)
        {
            return EnumHelper<TEnum>.Parse(value, defaultValue);
        }
    }
}
