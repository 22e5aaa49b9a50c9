/*
 * Const names for a get request: single and plural element, id, context parameters, criteria and
 * data source.
 */
using System;

namespace alnevan.galnelio.service.get.loader {

    public static class GetRequestXml {
        public const String Id = "Id";
        public const String ContextParameters = "ContextParameters";
        public const String Criteria = "Criteria";
        public const String DataSource = "DataSource";
        public const String Get = "Get";
        public const String Gets = "Gets";
    }
}
