/*
 * Converts a portable view configuration item to and from XML. An item holds an optional key, the
 * portable view name and label, default template and logo option names, a disabled flag, a source
 * partition id and an optional nested portable view. The key goes through a shared EntityKeyLoader
 * and the nested view through a shared PortableViewLoader, so one item element can hold a whole
 * serialized view. Unlike the logo option loader, it derives from LoaderBase and has no base step
 * to call first.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewConfigurationItemLoader : LoaderBase<PortableViewConfigurationItem>
    {
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();
        /// <summary>
        /// Built with the parameterless constructor, so this nested loader carries a null session
        /// rather than the session given to this instance. It is shared by every item loader.
        /// </summary>
        private static PortableViewLoader _portableViewLoader = new PortableViewLoader();

        public PortableViewConfigurationItemLoader()
            : this(null)
        {
        }

        public PortableViewConfigurationItemLoader(SessionInstance session) : base(PortableViewConfigurationItemXml.PortableViewConfigurationItem,
            PortableViewConfigurationItemXml.PortableViewConfigurationItems, session)
        {
        }

        protected override void createFromXml(XElement configurationXml, PortableViewConfigurationItem configuration)
        {
            XElement keyXml = configurationXml.Element(PortableViewConfigurationItemXml.Key);

            // A missing Key element leaves configuration.Key untouched. createXml omits the
            // element when the key is null, so a null key survives a round trip.
            if (keyXml != null)
            {
                configuration.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            configuration.PortableViewName = configurationXml.GetString(PortableViewConfigurationItemXml.PortableViewName);
            configuration.PortableViewLabel = configurationXml.GetString(PortableViewConfigurationItemXml.PortableViewLabel);
            configuration.DefaultTemplateName = configurationXml.GetString(PortableViewConfigurationItemXml.DefaultTemplateName);
            configuration.Disabled = configurationXml.GetBool(PortableViewConfigurationItemXml.Disabled);
            configuration.LogoOptionName = configurationXml.GetString(PortableViewConfigurationItemXml.LogoOptionName);
            configuration.FromPartitionId = configurationXml.GetLong(PortableViewConfigurationItemXml.FromPartitionId);

            // The nested view is read from a child named
            // PortableViewConfigurationItemXml.PortableView, which is the same name createXml
            // passes to PortableViewLoader.CreateXml. The two calls must keep using one name. A
            // missing element leaves PortableView as it was.
            XElement portableViewXml = configurationXml.Element(PortableViewConfigurationItemXml.PortableView);

            if (portableViewXml != null)
            {
                configuration.PortableView = _portableViewLoader.CreateFromXml(portableViewXml);
            }
        }


        protected override void createXml(PortableViewConfigurationItem configuration, XElement configurationXml)
        {
            if (configuration.Key != null)
            {
                configurationXml.Add(_entityKeyLoader.CreateXml(configuration.Key, PortableViewConfigurationItemXml.Key));
            }

            configurationXml.SetValue(PortableViewConfigurationItemXml.PortableViewName, configuration.PortableViewName);
            configurationXml.SetValue(PortableViewConfigurationItemXml.PortableViewLabel, configuration.PortableViewLabel);
            configurationXml.SetValue(PortableViewConfigurationItemXml.DefaultTemplateName, configuration.DefaultTemplateName);
            configurationXml.SetValue(PortableViewConfigurationItemXml.Disabled, configuration.Disabled);
            configurationXml.SetValue(PortableViewConfigurationItemXml.LogoOptionName, configuration.LogoOptionName);
            configurationXml.SetValue(PortableViewConfigurationItemXml.FromPartitionId, configuration.FromPartitionId);

            if (configuration.PortableView != null)
            {
                configurationXml.Add(_portableViewLoader.CreateXml(configuration.PortableView, PortableViewConfigurationItemXml.PortableView));
            }
        }
    }
}
