/*
 * Collects recurrence results as a list of start and end pairs. The list exists from construction
 * and the property has no setter, so callers add to it through AddResultItem or through the list
 * itself.
 */
using System; 
using System.Collections.Generic;

namespace alnevan.galnelio.recurrence
{
    public class RecurrenceResult
    {
        private List<RecurrenceResultItem> _results = new List<RecurrenceResultItem>(); 

        public List<RecurrenceResultItem> Results
        {
            get
            {
                return this._results;
            }
        }

        public void AddResultItem(RecurrenceResultItem item)
        {
            this.Results.Add(item);
        }
    }

    public class RecurrenceResultItem
    {
        /// <summary>
        /// A single date gives an item whose Start and End are the same instant.
        /// </summary>
        public RecurrenceResultItem(DateTime date)
        {
            this.Start = date; 
            this.End = date; 
        }

        public RecurrenceResultItem(DateTime startDate, DateTime endDate)
        {
            this.Start = startDate;
            this.End = endDate;
        }

        public DateTime Start { get; protected set; }
        public DateTime End { get; protected set; }
    }
}
