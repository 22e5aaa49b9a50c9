/*
 * Five string keys whose values equal their member names; as consts, their values are copied into
 * each caller at compile time.
 */
namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Defines the common currency cultures.
    /// </summary>
    public static class CurrencyFormat
    {
        public const string Dollar = "Dollar";
        public const string Euro = "Euro";
        public const string Pound = "Pound";
        public const string Rand = "Rand";
        public const string Yen = "Yen";
    }
}
