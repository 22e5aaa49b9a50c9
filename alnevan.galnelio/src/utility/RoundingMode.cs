using System;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Defines the Decimal rounding schema.
    /// </summary>
    public enum RoundingMode
    {
        /// <summary>
        /// The RoundUp schema
        /// </summary>
        RoundUp,
        /// <summary>
        /// The RoundDown schema
        /// </summary>
        RoundDown,
        /// <summary>
        ///  The RoundToNearest schema
        /// </summary>
        RoundToNearest,
        /// <summary>
        /// The RoundLikeABanker schema
        /// </summary>
        RoundLikeABanker
    };
}
