/*
 * Collects string constants whose values spell their own names; for example, ValueLabel is
 * "ValueLabel". IncludeStatistic and IncludeEntityDefs share their names with AppInfoRequest
 * switches.
 */
using System;

namespace alnevan.galnelio.app
{
    public class AppStatisticXml
    {
        public const String AppStatisticAttribute = "AppStatisticAttribute";
        public const String AppStatisticAttributes = "AppStatisticAttributes";
        public const String IncludeStatistic = "IncludeStatistic";
        public const String IncludeEntityDefs = "IncludeEntityDefs";
        public const String Statistic = "Statistic";
        public const String Type = "Type";
        public const String Value = "Value";
        public const String ValueDescription = "ValueDescription";
        public const String ValueLabel = "ValueLabel";
    }
}
