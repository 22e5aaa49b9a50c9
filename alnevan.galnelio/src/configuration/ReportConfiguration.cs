/*
 * An app resource holding report wizard settings, with ReportConfigurationLoader named through the
 * Loader attribute. The default constructor creates an empty wizard configuration. The copy
 * constructor runs that first, then replaces it with a copy of the source's wizard settings, or
 * with a new default one when the source's is null.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(configuration.loader.ReportConfigurationLoader))]
    public class ReportConfiguration : AppResourceBase
    {
        private ReportWizardConfiguration _reportWizardConfiguration;
        public ReportWizardConfiguration ReportWizardConfiguration
        {
            get { return _reportWizardConfiguration; }
            set { _reportWizardConfiguration = value; }
        }

        public ReportConfiguration()
        {
            ReportWizardConfiguration = new ReportWizardConfiguration();
        }

        public ReportConfiguration(ReportConfiguration reportConfiguration)
            : this()
        {
            ReportWizardConfiguration = reportConfiguration.ReportWizardConfiguration == null ? new ReportWizardConfiguration() : new ReportWizardConfiguration(reportConfiguration.ReportWizardConfiguration);
        }
    }
}
