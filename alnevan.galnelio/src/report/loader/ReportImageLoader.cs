/*
 * Maps a report image to and from XML through the LoaderBase hooks: createFromXml fills an
 * existing ReportImage from an element, and createXml writes one into an element. The image's Type
 * decides which source field is read, so a data-source image keeps a SelectPath and a static image
 * keeps Base64-decoded bytes.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report.loader
{
    public class ReportImageLoader : LoaderBase<ReportImage>
    {
        public ReportImageLoader()
            : this(null)
        { }

        /// <summary>
        /// The names passed to the base match the elements ReportLoader walks: ReportImage children
        /// under a ReportImages root.
        /// </summary>
        public ReportImageLoader(SessionInstance session)  
            : base("ReportImage", "ReportImages", session)
        { }

        protected override void createFromXml(XElement reportXml, ReportImage reportImage)
        {
            // Type is set first because it picks the branch below, and DataSource is the fallback
            // handed to EnumHelper.Parse.
            reportImage.Type = EnumHelper<ReportImageType>.Parse(reportXml.GetString("Type"), ReportImageType.DataSource);
            reportImage.VariableName = reportXml.GetString("VariableName");
            reportImage.DataSourceName = reportXml.GetString("DataSourceName");
            // Any type other than DataSource or Static leaves both SelectPath and ImageData
            // untouched.
            if (reportImage.Type == ReportImageType.DataSource)
                reportImage.SelectPath = reportXml.GetString("SelectPath");
            else if (reportImage.Type == ReportImageType.Static)
                reportImage.ImageData = Base64.Decode(reportXml.GetString("ImageData"));
            reportImage.Height = reportXml.GetInt("Height");
            reportImage.Width = reportXml.GetInt("Width");
        }

        protected override void createXml(ReportImage reportImage, XElement reportXml)
        {
            reportXml.SetValue("Type", reportImage.Type);
            reportXml.SetValue("VariableName", reportImage.VariableName);
            reportXml.SetValue("DataSourceName", reportImage.DataSourceName);
            reportXml.SetValue("SelectPath", reportImage.SelectPath);
            // SelectPath is always written but ImageData only when present, so a static image
            // round-trips its bytes while any SelectPath it carries is ignored on read.
            if (reportImage.ImageData != null)
                reportXml.SetValue("ImageData", Base64.Encode(reportImage.ImageData));
            reportXml.SetValue("Height", reportImage.Height);
            reportXml.SetValue("Width", reportImage.Width);
        }
    }
}
