using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.cost.loader
{
	/// <summary>
	/// This class creates objects from xml data for the WorkBreakdownDetail 
	/// class defined in the Cost application
	/// </summary>
    public class WorkBreakdownDetailLoader : AppResourceLoaderBase<WorkBreakdownDetail>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WorkBreakdownDetailLoader()
            : base("WorkBreakdownDetail", "WorkBreakdownDetails")
		{
		}

		/// <summary>
		/// Creates a workBreakdownDetail object using data from an xml file
		/// </summary>
		/// <param name="workBreakdownDetailXml">XML of the workBreakdownDetail</param>
		/// <param name="workBreakdownDetail">The workBreakdownDetail object to be populated with XML values</param>
        protected override void createFromXml(XElement workBreakdownDetailXml, WorkBreakdownDetail workBreakdownDetail)
		{
			// The base loader fills in the shared resource fields before the detail-specific
			// fields below are read.
			base.createFromXml(workBreakdownDetailXml, workBreakdownDetail);
            workBreakdownDetail.Label = workBreakdownDetailXml.GetString("Label");
            workBreakdownDetail.TotalValue = workBreakdownDetailXml.GetDecimal("TotalValue");
            workBreakdownDetail.EntityDefName = workBreakdownDetailXml.GetString("EntityDefName");
            // The items list is replaced only when the WorkBreakdownDetailItems element exists.
            // Otherwise the object keeps whatever list it already had.
            var workBreakdownDetailItemsXml = workBreakdownDetailXml.Element("WorkBreakdownDetailItems");
            if (workBreakdownDetailItemsXml != null)
            {
                // ToList turns the loaded items into the List that the property holds.
                workBreakdownDetail.WorkBreakdownDetailItems = new WorkBreakdownDetailItemLoader().CreateListFromXml(workBreakdownDetailItemsXml).ToList();
            }
		}

		/// <summary>
		/// Creates an xml string from a workBreakdownDetail object
		/// </summary>
		/// <param name="workBreakdownDetail">The workBreakdownDetail object to be converted to XML</param>
		/// <param name="workBreakdownDetailXml">Xml string containing the data from the workBreakdownDetail object</param>
        protected override void createXml(WorkBreakdownDetail workBreakdownDetail, XElement workBreakdownDetailXml)
		{
			base.createXml(workBreakdownDetail, workBreakdownDetailXml);
            workBreakdownDetailXml.SetValue("Label", workBreakdownDetail.Label);
            workBreakdownDetailXml.SetValue("TotalValue", workBreakdownDetail.TotalValue);
            workBreakdownDetailXml.SetValue("EntityDefName", workBreakdownDetail.EntityDefName);
            // A null or empty item list writes no element. Reading the result back therefore
            // leaves the items untouched rather than setting an empty list.
            if (workBreakdownDetail.WorkBreakdownDetailItems != null && workBreakdownDetail.WorkBreakdownDetailItems.Count > 0)
            {
                // A new item loader is created on each call, so no loader state carries over
                // between details.
                workBreakdownDetailXml.Add(new WorkBreakdownDetailItemLoader().CreateListXml(workBreakdownDetail.WorkBreakdownDetailItems));
            }
		}
    }
}
