/*
 * Maps report settings to and from XML as three enum options, each read with a Default fallback
 * and written alongside that same Default. ReportLoader creates this loader without a session for
 * its ReportSettings child element.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report.loader
{
    public class ReportSettingsLoader : LoaderBase<ReportSettings>
    {
        /// <summary>
        /// Takes no session, and passes the same name to the base for both of the names it
        /// receives.
        /// </summary>
        public ReportSettingsLoader()
            : base("ReportSettings", "ReportSettings")
        { }

        protected override void createFromXml(XElement reportSettingsXml, ReportSettings reportSettings)
        {
            reportSettings.CurrencyFormat = reportSettingsXml.GetEnum("CurrencyFormat", CurrencyFormatType.Default);
            reportSettings.StandardHeader = reportSettingsXml.GetEnum("StandardHeader", BooleanType.Default);
            reportSettings.StandardFooter = reportSettingsXml.GetEnum("StandardFooter", BooleanType.Default);
        }

        protected override void createXml(ReportSettings reportSettings, XElement reportSettingsXml)
        {
            // CurrencyFormat is passed as strings, with both value and default converted by
            // ToString, while the header and footer options are passed as enums.
            reportSettingsXml.SetValue("CurrencyFormat", reportSettings.CurrencyFormat.ToString(), CurrencyFormatType.Default.ToString());
            reportSettingsXml.SetValue("StandardHeader", reportSettings.StandardHeader, BooleanType.Default);
            reportSettingsXml.SetValue("StandardFooter", reportSettings.StandardFooter, BooleanType.Default);
        }
    }
}
