/*
 * One action taken on a feedback record: what was done, by whom and when.
 */
using System;


namespace alnevan.galnelio.feedback
{
    public class FeedbackOperation
    {
        public string Action { get; set; }

        public string UserName { get; set; }

        public DateTime Time { get; set; }
    }
}
