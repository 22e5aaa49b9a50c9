/*
 * Converts a whole portable view to and from XML. After the app-resource base class handles its
 * part, each direction covers the optional key, the view's names and defaults, a disabled flag, a
 * single logo option, a list of logo options and a list of data sources. Logo options go through a
 * LogoOptionLoader owned by this instance. Data sources go through a DataSourceLoader built on
 * each call with this loader's session.
 */
using System.Linq;
using System.Text;
using alnevan.galnelio.appresource;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.portableview.loader
{
	public class PortableViewLoader : AppResourceLoaderBase<PortableView>
	{
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        public PortableViewLoader()
            : this(null)
        {
        }

        /// <summary>
        /// An instance field, initialized before the constructor body runs. It is made with the
        /// parameterless constructor, so it carries a null session even when this loader has one.
        /// </summary>
        LogoOptionLoader _logoOptionLoader = new LogoOptionLoader();

        public PortableViewLoader(SessionInstance session)
            : base(PortableViewXml.PortableView, PortableViewXml.PortableViews, session)
        {
        }

        protected override void  createFromXml(XElement portableViewXml, PortableView portableView)
        {
            base.createFromXml(portableViewXml, portableView);

            XElement keyXml = portableViewXml.Element(PortableViewXml.Key);

            if (keyXml != null)
            {
                portableView.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            portableView.Name = portableViewXml.GetString(PortableViewXml.Name);
            portableView.Label = portableViewXml.GetString(PortableViewXml.Label);
            portableView.AppName = portableViewXml.GetString(PortableViewXml.AppName);
            portableView.DefaultLogoOption = portableViewXml.GetString(PortableViewXml.DefaultLogoOption);
            portableView.DefaultTemplate = portableViewXml.GetString(PortableViewXml.DefaultTemplate);
            portableView.Disabled = portableViewXml.GetBool(PortableViewXml.Disabled);
            
            // Element finds only direct children, so this picks up the single logo option and not
            // the entries nested inside the LogoOptions list.
            XElement logoOptionXml = portableViewXml.Element(PortableViewXml.LogoOption);

            if (logoOptionXml != null)
            {
                portableView.LogoOption = _logoOptionLoader.CreateFromXml(logoOptionXml);
            }

            XElement logoOptionsXml = portableViewXml.Element(PortableViewXml.LogoOptions);

            if (logoOptionsXml != null)
            {
                portableView.LogoOptions = _logoOptionLoader.CreateListFromXml(logoOptionsXml).ToList();
            }

            // Each DataSource child is appended to portableView.DataSources, so that list must
            // already exist, and any entries it already holds are kept. Children with other names
            // are skipped.
            XElement dataSourcesXml = portableViewXml.Element(PortableViewXml.DataSources);
            if (dataSourcesXml != null)
            {
                DataSourceLoader dsLoader = new DataSourceLoader(Session);
                foreach (XElement dsXml in dataSourcesXml.Elements(PortableViewXml.DataSource))
                {
                    portableView.DataSources.Add(dsLoader.CreateFromXml(dsXml));
                }
            }
        }


        protected override void createXml(PortableView portableView, XElement portableViewXml)
        {
            base.createXml(portableView, portableViewXml);

            if (portableView.Key != null)
            {
                portableViewXml.Add(_entityKeyLoader.CreateXml(portableView.Key, PortableViewXml.Key));
            }

            portableViewXml.SetValue(PortableViewXml.AppName, portableView.AppName);
            portableViewXml.SetValue(PortableViewXml.Name, portableView.Name);
            portableViewXml.SetValue(PortableViewXml.Label, portableView.Label);
            portableViewXml.SetValue(PortableViewXml.DefaultLogoOption, portableView.DefaultLogoOption);
            portableViewXml.SetValue(PortableViewXml.DefaultTemplate, portableView.DefaultTemplate);
            portableViewXml.SetValue(PortableViewXml.Disabled, portableView.Disabled);
            
            if (portableView.LogoOption != null)
            {
                // CreateXml is called without a name here, so the element gets the logo option
                // loader's own singular name. That name must equal PortableViewXml.LogoOption for
                // createFromXml to find it.
                portableViewXml.Add(_logoOptionLoader.CreateXml(portableView.LogoOption));
            }

            // An empty but non-null list still writes an empty list element, unlike the data
            // sources below.
            if (portableView.LogoOptions != null)
            {
                portableViewXml.Add(_logoOptionLoader.CreateListXml(portableView.LogoOptions));
            }

            if (portableView.DataSources != null && portableView.DataSources.Count > 0)
            {
                DataSourceLoader dsLoader = new DataSourceLoader(Session);
                XElement dataSourcesXml = new XElement(PortableViewXml.DataSources);

                foreach (var ds in portableView.DataSources)
                {
                    // Each data source element is named by DataSourceLoader itself, while the
                    // reader keeps only children named PortableViewXml.DataSource, so the two
                    // names must match.
                    dataSourcesXml.Add(dsLoader.CreateXml(ds));
                }

                portableViewXml.Add(dataSourcesXml);
            }
        }
    }
}
