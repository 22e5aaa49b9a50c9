using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// <para>Xml/Model transformation - XAML, as defined by the <see cref="HistoryControlSettings"/> class.  This class is where
    /// XML tags and element names are defined for the history control settings that may appear within control settings xml.</para>
    /// Xml Example:
    ///  &lt;HistorySettings&gt;
    ///     &lt;ShowViewHistory&gt;false&lt;/ShowViewHistory&gt;
    /// &lt;/HistorySettings&gt;
    /// </summary>
    public class HistoryControlSettingsLoader : LoaderBase<HistoryControlSettings>
    {
        public HistoryControlSettingsLoader() : base(HistoryControlSettingsXml.HistorySettings, HistoryControlSettingsXml.HistorySettings) { }

        protected override void createFromXml(XElement historyControlSettingsXml, HistoryControlSettings historyControlSettings)
        {
            historyControlSettings.ShowViewHistory = historyControlSettingsXml.GetBool(HistoryControlSettingsXml.ShowViewHistory);
        }

        protected override void createXml(HistoryControlSettings historyControlSettings, XElement historyControlSettingsXml)
        {
            historyControlSettingsXml.SetValue(HistoryControlSettingsXml.ShowViewHistory, historyControlSettings.ShowViewHistory);
        }
    }

    /// <summary>
    /// Defines XML tags and element names used by this class.
    /// </summary>
    public class HistoryControlSettingsXml
    {
        public const string HistorySettings = "HistorySettings";
        public const string ShowViewHistory = "ShowViewHistory";
    }
}
