/*
 * Usage figures for a BeginDate to EndDate period: total API requests, plus maxima for requests,
 * daily visitors and monthly visitors, each paired with the DateTime it was reached.
 */
using System;

namespace alnevan.galnelio.backend.stat
{
    public class UsageStats
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public long TotalAPIRequests { get; set; }
        public long MaximumRequests { get; set; }
        public DateTime MaximumRequestsDate { get; set; }
        public long MaximumDailyVisitors { get; set; }
        public DateTime MaximumDailyVisitorsDate { get; set; }
        public long MaximumMonthlyVisitors { get; set; }
        public DateTime MaximumMonthlyVisitorsDate { get; set; }
    }
}
