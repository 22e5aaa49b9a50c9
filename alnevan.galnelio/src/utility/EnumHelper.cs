using System;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Converts enum values to and from their member names. T has no constraint so that the
    /// unconstrained generic readers can call it; a T that is not an enum parses to its default.
    /// </summary>
    public static class EnumHelper<T>
    {
        /// <summary>
        /// An empty or unknown name gives default(T).
        /// </summary>
        public static T Parse(string value)
        {
            return Parse(value, default(T));
        }

        /// <summary>
        /// Names are matched without regard to case, and a number is accepted when T defines it;
        /// an empty or unknown value gives defaultValue.
        /// </summary>
        public static T Parse(string value, T defaultValue)
        {
            if (string.IsNullOrEmpty(value) || !typeof(T).IsEnum)
            {
                return defaultValue;
            }

            object result;
            if (Enum.TryParse(typeof(T), value.Trim(), true, out result))
            {
                // A bare number parses even when T has no such member; only defined values (or
                // combinations of defined flags) are taken.
                if (Enum.IsDefined(typeof(T), result) || !char.IsDigit(result.ToString()[0]) && result.ToString()[0] != '-')
                {
                    return (T)result;
                }
            }

            return defaultValue;
        }

        public static string ToString(T value)
        {
            return value == null ? null : value.ToString();
        }
    }
}
