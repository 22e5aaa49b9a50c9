/*
 * Maps ReportItem objects to and from XML elements through LoaderBase, passing it the names
 * ReportItem and ReportItems and an optional session; reading and writing cover only Guid,
 * PageCount and Title.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report.loader
{
	public class ReportItemLoader : LoaderBase<ReportItem> {
		public ReportItemLoader() : this(null) { }

		public ReportItemLoader(SessionInstance session) : base("ReportItem", "ReportItems", session) { }

		protected override void createFromXml(XElement appResourceXml, ReportItem appResource)
		{
			// Each read's second argument is its fallback: Guid.Empty, 0, and an empty string for
			// Title, while the write for Title passes null instead.
			appResource.Guid = appResourceXml.GetGuid("Guid", Guid.Empty);
			appResource.PageCount = appResourceXml.GetInt("PageCount", 0);
			appResource.Title = appResourceXml.GetString("Title", string.Empty);
		}

		protected override void createXml(ReportItem appResource, XElement appResourceXml)
		{
			appResourceXml.SetValue("Guid", appResource.Guid, default(Guid));
			appResourceXml.SetValue("PageCount", appResource.PageCount, 0);
			appResourceXml.SetValue("Title", appResource.Title, null);
		}
	}
}
