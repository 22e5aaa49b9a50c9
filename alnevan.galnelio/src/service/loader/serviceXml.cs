/*
 * Const names for service options covering compression and packing.
 */
using System;

namespace alnevan.galnelio.service.loader {

    public static class ServiceXml {
        public const String Options = "Options";
        /// <summary>
        /// Its text reads DisabledCompression, not DisableCompression, and matching goes by the
        /// string.
        /// </summary>
        public const String DisableCompression = "DisabledCompression";
        public const String DisablePacking = "DisablePacking";
    }
}
