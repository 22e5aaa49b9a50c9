/*
 * Const names for a time zone: id, localized display name, resource key, base UTC offset,
 * adjustments, and single and plural element names.
 */
using System;

namespace alnevan.galnelio.timezone.loader {

    /// <summary>
    /// Element names for the timezone xml.
    /// </summary>
    public static class TimeZoneXml {
        public const String Id = "Id";
        public const String LocalizedDisplayName = "LocalizedDisplayName";
        public const String ResourceKey = "ResourceKey";
        public const String BaseUtcOffset = "BaseUtcOffset";
        public const String Adjustments = "Adjustments";
        public const String TimeZone = "TimeZone";
        public const String TimeZones = "TimeZones";
    }
}
