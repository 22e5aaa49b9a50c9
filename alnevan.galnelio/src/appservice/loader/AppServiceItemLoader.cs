using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.appservice.loader
{
    /// <summary>
    /// App service item XML loaders
    /// </summary>
    public class AppServiceItemLoader : LoaderBase<AppServiceItem>
    {
        /// <summary>
        /// Shared by every item loader instance; set once in the static constructor before any
        /// instance can use it.
        /// </summary>
        private static AppServiceLoader _appServiceLoader;

        static AppServiceItemLoader()
        {
            _appServiceLoader = new AppServiceLoader();
        }

        /// <summary>
        /// Create app service item loader (one for all constructors of the loader)
        /// </summary>
        public AppServiceItemLoader()
          : base("AppServiceItem", "AppServiceItems")
        { }

        /// <summary>
        /// Fill app service item from an XML
        /// </summary>
        /// <param name="appServiceItemXml">source XML</param>
        /// <param name="appServiceItem">destination app service item</param>
        protected override void createFromXml(XElement appServiceItemXml, AppServiceItem appServiceItem)
        {
            // appService item
            appServiceItem.AuthenticationUser = appServiceItemXml.GetString("AuthenticationUser");
            // A missing element leaves the property as whatever GetString returns for an absent
            // name, so a round trip does not invent a token.
            appServiceItem.AuthenticationToken = appServiceItemXml.GetString("AuthenticationToken");

            var appServiceXml = appServiceItemXml.Element("AppService");
            // The nested service is optional; when absent, AppService keeps its prior value and is
            // never overwritten with null.
            if (appServiceXml != null)
            {
                appServiceItem.AppService = _appServiceLoader.CreateFromXml(appServiceXml);
            }
        }

        /// <summary>
        /// Create XML from a app service item instance
        /// </summary>
        /// <param name="appServiceItem">source app service item</param>
        /// <param name="appServiceItemXml">destination XML</param>
        protected override void createXml(AppServiceItem appServiceItem, XElement appServiceItemXml)
        {
            // Passing null as the default lets SetValue treat an unset value as the default, so
            // empty credentials need not be written.
            appServiceItemXml.SetValue("AuthenticationUser", appServiceItem.AuthenticationUser, null);
            appServiceItemXml.SetValue("AuthenticationToken", appServiceItem.AuthenticationToken, null);

            // Only a non-null service produces a child element, matching the optional read in
            // createFromXml.
            if (appServiceItem.AppService != null)
            {
                appServiceItemXml.Add(_appServiceLoader.CreateXml(appServiceItem.AppService));
            }
        }
    }

    /// <summary>
    /// App service XML Loaders
    /// </summary>
    public class AppServiceLoader : AppResourceLoaderBase<AppService>
    {
        /// <summary>
        /// Shared key loader for all service loaders, created once per process by the static
        /// constructor.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader;

        static AppServiceLoader()
        {
            _entityKeyLoader = new EntityKeyLoader();
        }

        /// <summary>
        /// Create app service loader (one for all constructors of the loader)
        /// </summary>
        public AppServiceLoader()
          : base("AppService", "AppServices")
        { }

        /// <summary>
        /// Fill app service from an XML
        /// </summary>
        /// <param name="appServiceXml">source XML</param>
        /// <param name="appService">destination app service</param>
        protected override void createFromXml(XElement appServiceXml, AppService appService)
        {
            // Base fields (name, host type, capabilities) are read first so the service-specific
            // fields below can rely on a filled base.
            base.createFromXml(appServiceXml, appService);

            var keyXml = appServiceXml.Element("Key");
            // Key is optional; without a Key element the service keeps its existing key.
            if (keyXml != null)
            {
                appService.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            appService.AppName = appServiceXml.GetString("AppName");
            appService.Label = appServiceXml.GetString("Label");
            appService.Description = appServiceXml.GetString("Description");
        }

        /// <summary>
        /// Create XML from a app service instance
        /// </summary>
        /// <param name="appService">source app service</param>
        /// <param name="appServiceXml">destination XML</param>
        protected override void createXml(AppService appService, XElement appServiceXml)
        {
            // Base elements are written before Key and the service fields, so they come first in
            // the output element.
            base.createXml(appService, appServiceXml);

            if (appService.Key != null)
            {
                // The element name "Key" must match the name looked up in createFromXml or the key
                // is lost on reload.
                appServiceXml.Add(_entityKeyLoader.CreateXml(appService.Key, "Key"));
            }

            appServiceXml.SetValue("AppName", appService.AppName, null);
            appServiceXml.SetValue("Label", appService.Label, null);
            appServiceXml.SetValue("Description", appService.Description, null);
        }
    }
}
