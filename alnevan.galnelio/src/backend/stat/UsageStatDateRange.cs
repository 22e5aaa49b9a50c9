/*
 * A begin and end date pair for usage statistics, and nothing here checks that BeginDate comes
 * before EndDate.
 */
using System;

namespace alnevan.galnelio.backend.stat
{
    public class UsageStatDateRange
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
