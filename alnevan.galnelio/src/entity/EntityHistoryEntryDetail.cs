/*
 * Describes one change inside a history entry: the attribute and its label, the data type, the
 * operation, and the previous and new values as strings. It also holds the instance numbers before
 * and after, and, when IsLink is set, the linked entity's ids and short label.
 */
using System;

namespace alnevan.galnelio.entity
{
    public class EntityHistoryEntryDetail
    {
        public String Attribute { get; set; }
        public String AttributeLabel { get; set; }
        public String DataType { get; set; }
        public Int64 LatestEntityInstance { get; set; }
        public String NewValue { get; set; }
        public String Operation { get; set; }
        public Int64 PreviousEntityInstance { get; set; }
        public String PreviousValue { get; set; }
        public Boolean IsLink { get; set; }
        public Int64 LinkedEntityId { get; set; }
        public Int64 LinkedEntityInstanceId { get; set; }
        public String LinkedEntityShortLabel { get; set; }
    }
}
