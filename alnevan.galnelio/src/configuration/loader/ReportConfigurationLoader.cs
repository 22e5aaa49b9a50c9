/*
 * Extends the shared app resource XML handling with an optional report wizard configuration. Both
 * hooks run the AppResourceLoaderBase version first, so the common resource fields are handled
 * before the ReportWizardConfiguration child, which goes through ReportWizardConfigurationLoader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
  public class ReportConfigurationLoader : AppResourceLoaderBase<ReportConfiguration>
  {
    public ReportConfigurationLoader()
      : base("ReportConfiguration", "ReportConfigurations")
    {
    }

    protected override void createFromXml(XElement reportConfigurationXml, ReportConfiguration reportConfiguration)
    {
      base.createFromXml(reportConfigurationXml, reportConfiguration);
      ReportWizardConfigurationLoader wizardConfigurationLoader = new ReportWizardConfigurationLoader();
      // The wizard child is optional on read. When it is absent, ReportWizardConfiguration keeps
      // its initial value.
      if (reportConfigurationXml.Element(GalnelioXmlConstants.ReportWizardConfiguration) != null)
      {
        reportConfiguration.ReportWizardConfiguration =
          wizardConfigurationLoader.CreateFromXml(
            reportConfigurationXml.Element(GalnelioXmlConstants.ReportWizardConfiguration));
      }
    }

    protected override void createXml(ReportConfiguration reportConfiguration, XElement reportConfigurationXml)
    {
      base.createXml(reportConfiguration, reportConfigurationXml);
      ReportWizardConfigurationLoader wizardConfigurationLoader = new ReportWizardConfigurationLoader();
      // Unlike the reader, the writer hands ReportWizardConfiguration to the wizard loader without
      // checking whether it is set, and adds whatever comes back.
      reportConfigurationXml.Add(wizardConfigurationLoader.CreateXml(reportConfiguration.ReportWizardConfiguration));
    }
  }
}
