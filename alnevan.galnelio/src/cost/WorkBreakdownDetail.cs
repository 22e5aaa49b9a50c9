/*
 * Describes a work breakdown detail: a label, a total value, entity identifiers and a list of line
 * items, loaded and saved through the WorkBreakdownDetailLoader named by the Loader attribute. The
 * copy constructor gives the new detail its own item list and its own copy of each item, so
 * changing the copy's items leaves the source untouched.
 */
using System.Collections.Generic;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.cost.loader;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.cost
{
    [Loader(typeof(WorkBreakdownDetailLoader))]
    public class WorkBreakdownDetail : AppResourceBase
    {
        #region "Constructors"
        public WorkBreakdownDetail()
        {
            // Starts with an empty list so callers can add items without a null check.
            this.WorkBreakdownDetailItems = new List<WorkBreakdownDetailItem>();
        }

        public WorkBreakdownDetail(WorkBreakdownDetail workBreakdownDetail) : base (workBreakdownDetail)
        {
            this.Label = workBreakdownDetail.Label;
            this.TotalValue = workBreakdownDetail.TotalValue;
            this.WorkBreakdownDetailItems = new List<WorkBreakdownDetailItem>();
            // A source with a null item list gives an empty list rather than null.
            if(workBreakdownDetail.WorkBreakdownDetailItems != null)
            {
                foreach (WorkBreakdownDetailItem workBreakdownDetailItem in workBreakdownDetail.WorkBreakdownDetailItems)
                {
                    this.WorkBreakdownDetailItems.Add(new WorkBreakdownDetailItem(workBreakdownDetailItem));
                }
            }
        }
        #endregion "Constructors"

        public List<WorkBreakdownDetailItem> WorkBreakdownDetailItems
        {
            get;
            set;
        }

        public string EntityLabel
        {
            get;
            set;
        }

        public string Label
        {
            get;
            set;
        }

        public decimal TotalValue
        {
            get;
            set;
        }

        public string CostUnitName
        {
            get;
            set;
        }

        public string EntityDefName
        {
            get;
            set;
        }

        public long EntityId
        {
            get;
            set;
        }
    }
}
