/*
 * Converts an EulaConfiguration to and from XML: a configuration element with an optional
 * required-EULAs container that holds one element per required EULA, each carrying a name and a
 * version.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.eula.loader
{
    public class EulaConfigurationLoader
    {
        public EulaConfiguration CreateFromXml(XElement eulaConfigXml)
        {
            // Without a required-EULAs element the constructor's empty list is kept, so a missing
            // container and an empty one load the same way.
            var result = new EulaConfiguration();
            XElement requiredEulas = eulaConfigXml.Element(EulaXml.RequiredEulas);
            if (requiredEulas != null)
            {
                result.RequiredEulas = new System.Collections.Generic.List<RequiredEula>();
                // Only direct children with the required-EULA name are read; other children are
                // ignored.
                foreach (var eulaXml in requiredEulas.Elements(EulaXml.RequiredEula))
                {
                    var requiredEula = new RequiredEula
                    {
                        Name = eulaXml.GetString(EulaXml.Name),
                        Version = eulaXml.GetInt(EulaXml.Version)
                    };
                    result.RequiredEulas.Add(requiredEula);
                }
            }
            return result;
        }

        public XElement CreateXml(EulaConfiguration eulaConfig)
        {
            var result = new XElement(EulaXml.EulaConfiguration);
            // A null or empty list writes no container, which CreateFromXml reads back as an empty
            // list.
            if (eulaConfig.RequiredEulas != null && eulaConfig.RequiredEulas.Count > 0)
            {
                var requiredEulas = new XElement(EulaXml.RequiredEulas);
                foreach (var eula in eulaConfig.RequiredEulas)
                {
                    var eulaXml = new XElement(EulaXml.RequiredEula);
                    eulaXml.SetValue(EulaXml.Name, eula.Name);
                    eulaXml.SetValue(EulaXml.Version, eula.Version);
                    requiredEulas.Add(eulaXml);
                }
                result.Add(requiredEulas);
            }
            return result;
        }
    }
}
