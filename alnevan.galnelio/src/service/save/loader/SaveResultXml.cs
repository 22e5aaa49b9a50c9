/*
 * Const names for a save result: single and plural element, its id and its entries.
 */
using System;

namespace alnevan.galnelio.service.save.loader {

    public static class SaveResultXml {
        public const String Save = "Save";
        public const String Saves = "Saves";
        public const String Id = "Id";
        public const String Entries = "Entries";
    }
}
