/*
 * Const names for script settings, scripts and method redirects, with From, To and Parameters
 * beside them and a plural name for the redirect list.
 */
using System;

namespace alnevan.galnelio.script.loader {

    public static class ScriptSettingsXml {
        public const String ScriptSettings = "ScriptSettings";
        public const String Script = "Script";
        public const String MethodRedirect = "MethodRedirect";
        public const String MethodRedirects = "MethodRedirects";
        public const String From = "From";
        public const String To = "To";
        public const String Parameters = "Parameters";
    }
}
