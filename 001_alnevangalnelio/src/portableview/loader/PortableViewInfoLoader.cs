using System.Text;
using alnevan.galnelio.loader;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;

namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Maps view info under fixed element names that do not come from a constants class.
    /// </summary>
    public class PortableViewInfoLoader : LoaderBase<PortableViewInfo>
    {
        public PortableViewInfoLoader()
            : this(null)
        {
        }

        public PortableViewInfoLoader(SessionInstance session)
            : base("PortableViewInfo", "PortableViewInfos", session)
        {
        }

        /// <summary>
        /// The parameter name does not fit; the element holds view info.
        /// </summary>
        protected override void createFromXml(XElement cultureTokenXml, PortableViewInfo info)
        {
            info.ReportName = cultureTokenXml.GetString("ReportName");
            info.ReportObjectName = cultureTokenXml.GetString("ReportObjectName");
        }

        protected override void createXml(PortableViewInfo info, XElement cultureTokenXml)
        {
            cultureTokenXml.SetValue("ReportName", info.ReportName);
            cultureTokenXml.SetValue("ReportObjectName", info.ReportObjectName);
        }
    }
}
