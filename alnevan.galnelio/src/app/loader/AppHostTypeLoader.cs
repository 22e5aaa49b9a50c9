/*
 * Maps an AppHostType to an AppHostType element whose text content is the name, with no children
 * or attributes; lists of them sit under AppHostTypes.
 */
using alnevan.galnelio.loader;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppHostTypeLoader : LoaderBase<AppHostType>
    {
        public AppHostTypeLoader() : base("AppHostType", "AppHostTypes")
        {
        }

        protected override void createFromXml(XElement appHostTypeXml, AppHostType appResource)
        {
            appResource.Name = appHostTypeXml.Value;
        }

        protected override void createXml(AppHostType appResource, XElement appResourceXml)
        {
            appResourceXml.Value = appResource.Name;
        }
    }
}
