/*
 * Describes a flow between apps, loaded through AppFlowLoader: a triggering event, source and
 * target apps, a target resource, a platform script and an entity key. Both constructors set Key
 * to a newly created EntityKey, so a freshly built flow never starts with a null key.
 */
using alnevan.galnelio.entity;
using Galnelio = alnevan.galnelio;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;

namespace alnevan.galnelio.app
{
    [Loader(typeof(AppFlowLoader))]
    public class AppFlow
    {
        private string _name;
        private string _label;
        private string _event;
        private string _sourceApp;
        private string _targetApp;
        private string _targetResource;
        private string _platformScript;
        private EntityKey _key;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Event
        {
            get { return _event; }
            set { _event = value; }
        }

        public string SourceApp
        {
            get { return _sourceApp; }
            set { _sourceApp = value; }
        }

        public string TargetApp
        {
            get { return _targetApp; }
            set { _targetApp = value; }
        }

        public string TargetResource
        {
            get { return _targetResource; }
            set { _targetResource = value; }
        }

        public string PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public AppFlow()
        {
            Key = new EntityKey();
        }

        /// <summary>
        /// Copies every string property by plain assignment; only the key is handled according to
        /// copyKeys.
        /// </summary>
        public AppFlow(AppFlow appFlow, bool copyKeys)
        {
            this.Name = appFlow.Name;
            this.Label = appFlow.Label;
            this.Event = appFlow.Event;
            this.SourceApp = appFlow.SourceApp;
            this.TargetApp = appFlow.TargetApp;
            this.TargetResource = appFlow.TargetResource;
            this.PlatformScript = appFlow.PlatformScript;

            // With copyKeys the copy gets its own EntityKey built from the source key, so
            // replacing or changing one flow's key object does not touch the other's; without it
            // the copy gets an empty key, just as a new flow would.
            if (copyKeys)
            {
                this.Key = new EntityKey(appFlow.Key);
            }
            else
            {
                Key = new EntityKey();
            }
        }
    }
}
