/*
 * Const names for a get result that share Get, Gets, Id, DataSource and Criteria with
 * GetRequestXml and add ManualRefresh and named notification entity definitions.
 */
using System;

namespace alnevan.galnelio.service.get.loader {

    public static class GetResultXml {
        public const String Get = "Get";
        public const String Gets = "Gets";
        public const String Id = "Id";
        public const String DataSource = "DataSource";
        public const String Criteria = "Criteria";
        public const String ManualRefresh = "ManualRefresh";
        public const String NotificationEntityDefs = "NotificationEntityDefs";
        public const String EntityDef = "EntityDef";
        public const String Name = "Name";
    }
}
