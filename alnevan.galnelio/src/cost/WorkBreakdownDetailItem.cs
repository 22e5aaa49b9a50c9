/*
 * A single line of a work breakdown detail, holding a label, a total value and entity identifiers,
 * loaded and saved through WorkBreakdownDetailItemLoader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.cost.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.cost
{
    [Loader(typeof(WorkBreakdownDetailItemLoader))]
    public class WorkBreakdownDetailItem : AppResourceBase
    {
        #region "Constructors"
        public WorkBreakdownDetailItem()
        { }

        /// <summary>
        /// Copies Label and TotalValue onto the new item, while EntityDefName and EntityId stay at
        /// their defaults.
        /// </summary>
        public WorkBreakdownDetailItem(WorkBreakdownDetailItem workBreakdownDetailItem) : base(workBreakdownDetailItem)
        {
            this.Label = workBreakdownDetailItem.Label;
            this.TotalValue = workBreakdownDetailItem.TotalValue;
        }
        #endregion "Constructors"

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
