/*
 * Converts a portable view info, which is a report name and a report object name, to and from XML.
 * Its element names are written inline as literals instead of coming from a constants class.
 */
using System.Text;
using alnevan.galnelio.loader;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;

namespace alnevan.galnelio.portableview.loader
{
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

        protected override void createFromXml(XElement portableViewInfoXml, PortableViewInfo info)
        {
            info.ReportName = portableViewInfoXml.GetString("ReportName");
            info.ReportObjectName = portableViewInfoXml.GetString("ReportObjectName");
        }

        protected override void createXml(PortableViewInfo info, XElement portableViewInfoXml)
        {
            // These names must match the literals in createFromXml exactly, since no shared
            // constant ties the two methods together.
            portableViewInfoXml.SetValue("ReportName", info.ReportName);
            portableViewInfoXml.SetValue("ReportObjectName", info.ReportObjectName);
        }
    }
}
