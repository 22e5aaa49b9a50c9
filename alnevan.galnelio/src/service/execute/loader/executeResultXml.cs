/*
 * Const names for an execute result: single and plural element, its id, context parameters and
 * result XML.
 */
using System;

namespace alnevan.galnelio.service.execute.loader {

    public static class ExecuteResultXml {
        public const String ResultXml = "ResultXml";
        public const String ContextParameters = "ContextParameters";
        public const String Id = "Id";
        public const String ExecuteResult = "ExecuteResult";
        public const String ExecuteResults = "ExecuteResults";
    }
}
