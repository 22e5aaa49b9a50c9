/*
 * Records one history link: the attribute name and label, the linked entity's id and short label,
 * an active flag, and who modified it and when.
 */
using System;

namespace alnevan.galnelio.entity
{
    public class EntityHistoryLink
    {
        public String AttributeName { get; set; }
        public String AttributeLabel { get; set; }
        public Int64 EntityId { get; set; }
        public Boolean IsActive { get; set; }
        public String ModifiedBy { get; set; }
        public DateTime ModifiedDateTime { get; set; }
        public String ShortLabel { get; set; }
    }
}
