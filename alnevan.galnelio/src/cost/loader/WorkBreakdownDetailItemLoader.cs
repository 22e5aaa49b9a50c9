/*
 * Maps WorkBreakdownDetailItem objects to and from XML on top of the base resource loader. The
 * constructor names the element for one item and the element for a list of items. createFromXml
 * and createXml each let the base class handle the shared resource fields first, then read or
 * write Label, TotalValue and EntityDefName, so those three fields survive a save and reload.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.cost.loader
{
    public class WorkBreakdownDetailItemLoader : AppResourceLoaderBase<WorkBreakdownDetailItem>
    {
        #region "Constructors"

        public WorkBreakdownDetailItemLoader()
            : base(WorkBreakdownDetailItemXml.WorkBreakdownDetailItem, WorkBreakdownDetailItemXml.WorkBreakdownDetailItems)
        { }

        #endregion "Constructors"

        protected override void createFromXml(XElement workBreakdownDetailItemXml, WorkBreakdownDetailItem workBreakdownDetailItem)
        {
            base.createFromXml(workBreakdownDetailItemXml, workBreakdownDetailItem);
            workBreakdownDetailItem.Label = workBreakdownDetailItemXml.GetString(WorkBreakdownDetailItemXml.Label);
            // TotalValue is parsed as a decimal, matching the decimal that createXml writes.
            workBreakdownDetailItem.TotalValue = workBreakdownDetailItemXml.GetDecimal(WorkBreakdownDetailItemXml.TotalValue);
            workBreakdownDetailItem.EntityDefName = workBreakdownDetailItemXml.GetString(WorkBreakdownDetailItemXml.EntityDefName);
        }

        protected override void createXml(WorkBreakdownDetailItem workBreakdownDetailItem, XElement workBreakdownDetailItemXml)
        {
            base.createXml(workBreakdownDetailItem, workBreakdownDetailItemXml);
            workBreakdownDetailItemXml.SetValue(WorkBreakdownDetailItemXml.Label, workBreakdownDetailItem.Label);
            workBreakdownDetailItemXml.SetValue(WorkBreakdownDetailItemXml.TotalValue, workBreakdownDetailItem.TotalValue);
            workBreakdownDetailItemXml.SetValue(WorkBreakdownDetailItemXml.EntityDefName, workBreakdownDetailItem.EntityDefName);
        }
    }
}
