/*
 * Const names for batched service requests and results: a request wrapper, then single and plural
 * names for each request kind, execute, save and get.
 */
using System;

namespace alnevan.galnelio.service.loader {

    public static class ServiceRequestXml {
        public const String Request = "Request";
        public const String Requests = "Requests";
        public const String Execute = "Execute";
        public const String Executes = "Executes";
        public const String Save = "Save";
        public const String Saves  = "Saves";
        public const String Get = "Get";
        public const String Gets = "Gets";
    }

    /// <summary>
    /// Results carry only the single and plural wrapper names.
    /// </summary>
    public static class ServiceResultXml {
        public const String Result = "Result";
        public const String Results = "Results";
    }
}
