using System;
using System.Collections.Generic;


namespace alnevan.galnelio.feedback
{
    /// <summary>
    /// Represents a user feedback record, which users can use to report
    /// defects, request enhancements, and express general comments.
    /// </summary>
    public class Feedback
    {
        public int Id { get; set; }

        public string Username { get; set; }

        public string Domain { get; set; }

        public string Comment { get; set; }

        public DateTime Created { get; set; }

        public string Environment { get; set; }

        public string Impact { get; set; }

        public bool Closed { get; set; }

        /// <summary>
        /// The setter is public, so callers may still replace the list with null.
        /// </summary>
        public List<FeedbackOperation> Operations { get; set; }

        /// <summary>
        /// Operations starts as an empty list so loaders can Add to it without a null check.
        /// </summary>
        public Feedback()
        {
            Operations = new List<FeedbackOperation>();
        }
    }
}
