/*
 * Maps the single AliasRootEntityDef flag of a ReportWizardConfiguration to and from a child value
 * of its XML element, using the LoaderBase hooks with the element names ReportWizardConfiguration
 * and ReportWizardConfigurations.
 */
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class ReportWizardConfigurationLoader : LoaderBase<ReportWizardConfiguration>
    {
        public ReportWizardConfigurationLoader() : base("ReportWizardConfiguration", "ReportWizardConfigurations") { }

        protected override void createFromXml(XElement reportWizardConfigurationXml, ReportWizardConfiguration reportWizardConfiguration)
        {
            // The read and the write use the same child name, which keeps the two hooks matched.
            reportWizardConfiguration.AliasRootEntityDef = reportWizardConfigurationXml.GetBool("AliasRootEntityDef");
        }

        protected override void createXml(ReportWizardConfiguration reportWizardConfiguration, XElement reportWizardConfigurationXml)
        {
            reportWizardConfigurationXml.SetValue("AliasRootEntityDef", reportWizardConfiguration.AliasRootEntityDef);
        }
    }
}
