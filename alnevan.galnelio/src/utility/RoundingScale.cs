namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Defines the scale that a decimal will round to.
    /// </summary>
    public enum RoundingScale
    {
        /// <summary>
        /// The Ones decimal place.
        /// </summary>
        Ones,
        /// <summary>
        /// The Tenths decimal place.
        /// </summary>
        Tenths,
        /// <summary>
        /// The Hundredths decimal place.
        /// </summary>
        Hundredths,
        /// <summary>
        /// The Thousandths decimal place.
        /// </summary>
        Thousandths,
        /// <summary>
        /// The TenThousandths decimal place.
        /// </summary>
        TenThousandths
    }
}
