/*
 * Const names for service URI entries, single and plural, and their name and URI fields.
 */
using System;

namespace alnevan.galnelio.service.loader {

    public static class ServiceUriXml {
        public const String Name = "Name";
        public const String Uri = "Uri";
        public const String ServiceUri = "ServiceUri";
        public const String ServiceUris = "ServiceUris";
    }
}
