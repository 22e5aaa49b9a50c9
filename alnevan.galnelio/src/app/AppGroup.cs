/*
 * Models a named group of apps with a scope, label, configurable flag and sub-app display mode,
 * loaded through AppGroupLoader. Both constructors leave Apps non-null, and the copy constructor
 * fills it with new App objects rather than the source's own instances.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.common;

namespace alnevan.galnelio.app
{
    [Loader(typeof(AppGroupLoader))]
    public class AppGroup : AppResourceBase
    {
        private AppResourceCollection<App> _apps;
        private AppScope _appScope;
        private string _label;
        private BooleanType _isConfigurable;
        private SubAppDisplay _subAppDisplay;

        public AppResourceCollection<App> Apps
        {
            get { return _apps; }
            set { _apps = value; }
        }

        public AppScope AppScope
        {
            get { return _appScope; }
            set { _appScope = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public BooleanType IsConfigurable
        {
            get { return _isConfigurable; }
            set { _isConfigurable = value;}
        }

        public SubAppDisplay SubAppDisplay
        {
            get { return _subAppDisplay; }
            set { _subAppDisplay = value; }
        }

        public AppGroup()
        {
            Apps = new AppResourceCollection<App>();
        }

        /// <summary>
        /// Copies the base resource data first, then the label, scope, flag and display mode by
        /// assignment.
        /// </summary>
        public AppGroup(AppGroup appGroup) : base(appGroup)
        {
            this.Label = appGroup.Label;
            this.AppScope = appGroup.AppScope;
            this.IsConfigurable = appGroup.IsConfigurable;
            this.SubAppDisplay = appGroup.SubAppDisplay;
            // A source whose Apps is null yields an empty collection, so callers can iterate Apps
            // on any copy without a null check.
            if (appGroup.Apps != null)
            {
                this.Apps = new AppResourceCollection<App>(appGroup.Apps);
                foreach (var item in appGroup.Apps)
                {
                    // Each source app is rebuilt through the App copy constructor with false as
                    // its second argument.
                    this.Apps.Add(new App(item, false));
                }
            }
            else
            {
                this.Apps = new AppResourceCollection<App>();
            }
        }

    }
}
