/*
 * Pairs an app's name, label and description with one AppConfiguration. The constructor leaves all
 * four null.
 */
using System;
using alnevan.galnelio.configuration;
using alnevan.galnelio.store;

namespace alnevan.galnelio.app
{
    public class EnabledApp
    {
        private String _name;
        private String _label;
        private String _description;
        private AppConfiguration _appConfiguration;

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Holds a reference to a single configuration, not a list. Assigning it shares the object
        /// rather than copying it.
        /// </summary>
        public AppConfiguration AppConfiguration
        {
            get { return _appConfiguration; }
            set { _appConfiguration = value; }
        }

        public EnabledApp()
        {

        }
    }
}
