/*
 * Const names for compiled scripts: the single and plural element names, plus name, body, debug
 * and timeout.
 */
using System;

namespace alnevan.galnelio.script.loader {

    public static class CompiledScriptXml {
        public const String CompiledScript = "CompiledScript";
        public const String CompiledScripts = "CompiledScripts";
        public const String Name = "Name";
        public const String Body = "Body";
        public const String Debug = "Debug";
        public const String Timeout = "Timeout";
    }
}
