/*
 * An app resource that describes a service by app name, label, description and entity key, loaded
 * through the AppServiceLoader named in the Loader attribute. The copy constructor duplicates the
 * descriptive fields and either copies the key or gives the copy a new one.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.appservice
{
    [Loader(typeof(loader.AppServiceLoader))]
    public class AppService : AppResourceBase
    {
        private string _appName;

        private string _label;

        private string _description;

        private EntityKey _key;

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public AppService() : base()
        {
            // A new service starts with its own new EntityKey rather than a null key.
            Key = new EntityKey();
        }

        public AppService(AppService appService, bool copyKeys) : base(appService)
        {
            Label = appService.Label;
            Description = appService.Description;
            AppName = appService.AppName;

            // With copyKeys true the copy gets a new EntityKey built from the source key, not the
            // same object. With false it gets an unrelated new key.
            if (copyKeys)
            {
                Key = new EntityKey(appService.Key);
            }
            else
            {
                Key = new EntityKey();
            }
        }
    }
}
