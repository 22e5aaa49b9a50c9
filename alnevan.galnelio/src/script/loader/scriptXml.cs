/*
 * Const names for scripts: the single and plural element, body, timeout, and single and plural
 * import.
 */
using System;

namespace alnevan.galnelio.script.loader {

    public static class ScriptXml {
        public const String Script = "Script";
        public const String Scripts = "Scripts";
        public const String Body = "Body";
        public const String Timeout = "Timeout";
        public const String Imports = "Imports";
        public const String Import = "Import";
    }
}
