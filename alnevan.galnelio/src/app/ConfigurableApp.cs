/*
 * Describes an app whose settings can be configured: name, label, enabled flag, list visibility,
 * and its configurations and lists. The default constructor starts both collections empty. The
 * copy constructor clones every configuration and list, so the copy can be changed without
 * touching the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using alnevan.galnelio.applist;
using alnevan.galnelio.configuration;
using alnevan.galnelio.store;

namespace alnevan.galnelio.app
{
    public class ConfigurableApp
    {
        private String _appName;
        private String _label;
        private List<AppConfiguration> _configurations;
        private List<AppList> _lists;
        private Boolean _isEnabled;
        private ListVisibilityType _listVisibility;

        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public List<AppConfiguration> Configurations
        {
            get { return _configurations; }
            set { _configurations = value; }
        }

        public List<AppList> Lists
        {
            get { return _lists; }
            set { _lists = value; }
        }

        public Boolean IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public ListVisibilityType ListVisibility
        {
            get { return _listVisibility; }
            set { _listVisibility = value; }
        }

        public ConfigurableApp()
        {
            Configurations = new List<AppConfiguration>();
            Lists = new List<AppList>();
        }

        /// <summary>
        /// Scalars are assigned directly. Each configuration and list is rebuilt with true as its
        /// constructor's second argument, and a null source collection becomes an empty one.
        /// </summary>
        public ConfigurableApp(ConfigurableApp configurableApp)
        {
            AppName = configurableApp.AppName;
            Label = configurableApp.Label;
            IsEnabled = configurableApp.IsEnabled;
            ListVisibility = configurableApp.ListVisibility;
            Configurations = new List<AppConfiguration>();
            
            if (configurableApp.Configurations != null)
            {
                foreach (AppConfiguration c in configurableApp.Configurations)
                {
                    Configurations.Add(new AppConfiguration(c, true));
                }
            }

            Lists = new List<AppList>();
            if (configurableApp.Lists != null)
            {
                foreach (AppList l in configurableApp.Lists)
                {
                    Lists.Add(new AppList(l, true));
                }
            }
        }

        /// <summary>
        /// Returns the first configuration whose ListName is null or empty, or null when none
        /// matches. Configurations must be non-null. Unlike AppInfo.RootConfiguration, this accepts
        /// a null ListName.
        /// </summary>
        public AppConfiguration GetRootConfiguration()
        {
            return Configurations.FirstOrDefault(c => String.IsNullOrEmpty(c.ListName));
        }
    }
}
