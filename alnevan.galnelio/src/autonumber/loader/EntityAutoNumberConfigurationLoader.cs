/*
 * Converts EntityAutoNumberConfiguration objects, each holding an entity name, a display name and
 * a list of AutoNumber configurations, to and from XML, either singly or as lists. Each nested
 * AutoNumberConfiguration is handed to AutoNumberLoader, so this class deals only with the outer
 * elements and the two names.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.autonumber.loader
{
    /// <summary>
    /// Loader for an <see cref="EntityAutoNumberConfiguration"/> instance.
    /// </summary>
    public class EntityAutoNumberConfigurationLoader
    {
        /// <summary>
        /// Creates the entity automatic number configuration from XML.
        /// </summary>
        /// <param name="entityAutoNumberConfigurationXml">The configuration XElement.</param>
        /// <returns></returns>
        public EntityAutoNumberConfiguration CreateFromXml(XElement entityAutoNumberConfigurationXml)
        {
            //Initialize our return value
            EntityAutoNumberConfiguration entityAutoNumberConfiguration = new EntityAutoNumberConfiguration();
            // The two names are read by name before the nested list. A missing
            // AutoNumberConfigurations child leaves AutoNumbers as the new instance created it.
            entityAutoNumberConfiguration.EntityDefName = entityAutoNumberConfigurationXml.GetString("EntityDefName");
            entityAutoNumberConfiguration.DisplayName = entityAutoNumberConfigurationXml.GetString("DisplayName");

            XElement autoNumbersXml = entityAutoNumberConfigurationXml.Element("AutoNumberConfigurations");
            if (autoNumbersXml != null)
            {
                // One AutoNumberLoader serves every child. Only direct AutoNumberConfiguration
                // children are read, in document order, and each result is appended.
                AutoNumberLoader loader = new AutoNumberLoader();
                foreach (var autoNumberXml in autoNumbersXml.Elements("AutoNumberConfiguration"))
                {
                    entityAutoNumberConfiguration.AutoNumbers.Add(loader.CreateFromXml(autoNumberXml));
                }
            }
            return entityAutoNumberConfiguration;
        }

        /// <summary>
        /// Creates the XML for a <see cref="EntityAutoNumberConfiguration" /> instance.
        /// </summary>
        /// <param name="entityAutoNumberConfiguration">The entity automatic number configuration.</param>
        /// <returns></returns>
        public XElement CreateXml(EntityAutoNumberConfiguration entityAutoNumberConfiguration)
        {
            // The root element is named EntityAutoNumberConfiguration, the same name
            // CreateListFromXml looks for, so output from CreateListXml can be read back by it.
            XElement entityAutoNumberConfigurationXml = new XElement("EntityAutoNumberConfiguration");

            entityAutoNumberConfigurationXml.SetValue("EntityDefName", entityAutoNumberConfiguration.EntityDefName);
            entityAutoNumberConfigurationXml.SetValue("DisplayName", entityAutoNumberConfiguration.DisplayName);

            //Add our automatic number configurations
            if (entityAutoNumberConfiguration.AutoNumbers.Count > 0)
            {
                // The wrapper is written only when there is at least one AutoNumber, so a
                // configuration with none produces an element holding just the two name values.
                XElement autoNumberConfigurationsXml = new XElement("AutoNumberConfigurations");

                AutoNumberLoader loader = new AutoNumberLoader();
                foreach (var autoNumberConfiguration in entityAutoNumberConfiguration.AutoNumbers)
                {
                    autoNumberConfigurationsXml.Add(loader.CreateXml(autoNumberConfiguration));
                }

                entityAutoNumberConfigurationXml.Add(autoNumberConfigurationsXml);
            }

            return entityAutoNumberConfigurationXml;
        }


        /// <summary>
        /// Creates the list from XML.
        /// </summary>
        /// <param name="entityAutoNumberConfigurationsXml">The entity automatic number configurations XML.</param>
        /// <returns></returns>
        public List<EntityAutoNumberConfiguration> CreateListFromXml(XElement entityAutoNumberConfigurationsXml)
        {
            List<EntityAutoNumberConfiguration> entityAutoNumberConfigurations = new List<EntityAutoNumberConfiguration>();
            // Only direct children named EntityAutoNumberConfiguration are used and other children
            // are skipped. An element with none of them yields an empty list, never null.
            foreach (var entityAutoNumberConfigurationXml in entityAutoNumberConfigurationsXml.Elements("EntityAutoNumberConfiguration"))
            {
                entityAutoNumberConfigurations.Add(CreateFromXml(entityAutoNumberConfigurationXml));
            }
            return entityAutoNumberConfigurations;
        }

        /// <summary>
        /// Creates the list XML.
        /// </summary>
        /// <param name="entityAutoNumberConfigurations">The entity automatic number configurations.</param>
        /// <returns></returns>
        public IEnumerable<XElement> CreateListXml(IEnumerable<EntityAutoNumberConfiguration> entityAutoNumberConfigurations)
        {
            // This is an iterator, so CreateXml runs for each item only when the caller
            // enumerates. Errors from bad items therefore surface during enumeration, and
            // enumerating twice builds new XElements each time.
            foreach (var entityAutoNumberConfiguration in entityAutoNumberConfigurations)
            {
                yield return CreateXml(entityAutoNumberConfiguration);
            }
        }



    }
}
