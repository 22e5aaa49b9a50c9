/*
 * Const names for an execute request: single and plural element, id, context parameters, the
 * command and its parameters.
 */
using System;

namespace alnevan.galnelio.service.execute.loader {

    public static class ExecuteRequestXml {
        public const String Execute = "Execute";
        public const String Executes = "Executes";
        public const String Id = "Id";
        public const String ContextParameters = "ContextParameters";
        public const String Command = "Command";
        public const String Parameters = "Parameters";
    }
}
