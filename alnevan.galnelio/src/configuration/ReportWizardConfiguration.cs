/*
 * Holds the single AliasRootEntityDef flag for the report wizard; it defaults to false, and the
 * copy constructor copies it when ReportConfiguration clones its wizard settings.
 */
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(configuration.loader.ReportWizardConfigurationLoader))]
    public class ReportWizardConfiguration
    {
        private bool _aliasRootEntityDef;
        public bool AliasRootEntityDef
        {
            get { return _aliasRootEntityDef; }
            set { _aliasRootEntityDef = value; }
        }

        public ReportWizardConfiguration()
        {
        }

        public ReportWizardConfiguration(ReportWizardConfiguration reportWizardConfiguration)
        {
            AliasRootEntityDef = reportWizardConfiguration.AliasRootEntityDef;
        }
    }
}
