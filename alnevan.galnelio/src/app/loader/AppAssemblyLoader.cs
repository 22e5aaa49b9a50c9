/*
 * Converts an AppAssembly tree to and from XML. CreateXml writes an AppAssembly element holding
 * the scalar fields, the Base64 text of the file bytes and two container elements. CreateFromXml
 * reads that same shape back. Both methods call themselves for each resource and required
 * assembly, so nested assemblies at any depth travel with their parent.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{

    public class AppAssemblyLoader
    {
        /// <summary>
        /// Builds a new AppAssembly for each element it is given. Every nested element in either
        /// container goes through this same method, so that element's own resources and
        /// requirements are read as well.
        /// </summary>
        public AppAssembly CreateFromXml(XElement appAssemblyXml)
        {
            var appAssembly = new AppAssembly();
            appAssembly.Culture = appAssemblyXml.GetString("Culture");
            appAssembly.Name = appAssemblyXml.GetString("Name");
            appAssembly.FileName = appAssemblyXml.GetString("FileName");
            // The stored text is Base64 and is decoded back into the raw bytes that CreateXml
            // encoded.
            appAssembly.FileData = Base64.Decode(appAssemblyXml.GetString("FileData"));

            // A missing container is skipped and leaves the list untouched. Within a container,
            // only children named AppAssembly are read.
            var resourcesXml = appAssemblyXml.Element("ResourceAssemblies");
            if (resourcesXml != null)
            {
                foreach (var resourceXml in resourcesXml.Elements("AppAssembly"))
                {
                    appAssembly.ResourceAssemblies.Add(CreateFromXml(resourceXml));
                }
            }

            var requiredsXml = appAssemblyXml.Element("RequiredAssemblies");
            if (requiredsXml != null)
            {
                foreach (var requiredXml in requiredsXml.Elements("AppAssembly"))
                {
                    appAssembly.RequiredAssemblies.Add(CreateFromXml(requiredXml));
                }
            }

            return appAssembly;
        }

        public XElement CreateXml(AppAssembly appAssembly)
        {
            XElement appAssemblyXml = new XElement("AppAssembly");
            appAssemblyXml.SetValue("Culture", appAssembly.Culture);
            appAssemblyXml.SetValue("Name", appAssembly.Name);
            appAssemblyXml.SetValue("FileName", appAssembly.FileName);
            appAssemblyXml.SetValue("FileData", Base64.Encode(appAssembly.FileData));
            // Both containers are always written, even when the lists are empty, so CreateFromXml
            // finds them and simply adds nothing.
            var resourcesXml = new XElement("ResourceAssemblies");
            foreach (var res in appAssembly.ResourceAssemblies)
            {
                resourcesXml.Add(CreateXml(res));
            }
            appAssemblyXml.Add(resourcesXml);

            var requiredsXml = new XElement("RequiredAssemblies");
            foreach (var req in appAssembly.RequiredAssemblies)
            {
                requiredsXml.Add(CreateXml(req));
            }
            appAssemblyXml.Add(requiredsXml);

            return appAssemblyXml;
        }
    }
}
