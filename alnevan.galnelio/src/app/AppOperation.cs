/*
 * Describes one app operation as a loadable app resource: an AppName, a command, a label, a
 * description and a reference string. The Loader attribute names AppOperationLoader as its loader.
 * AppRole's copy constructor copies each of its operations through this type's copy constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.appresource;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.store;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.app
{
    [Loader(typeof(AppOperationLoader))]
    public class AppOperation : AppResourceBase
    {
        private String _appName;
        private AppOperationCommand _command;
        private String _description;
        private String _label;
        private String _ref;

        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public AppOperationCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public String Description
        {
            get { return _description; }
            set{ _description = value;}
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public String Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }
    
        public AppOperation()
        {

        }

        /// <summary>
        /// Lets the base class copy its own state first, then assigns the five properties from the
        /// source, which must be non-null.
        /// </summary>
        public AppOperation(AppOperation appOperation)
            : base(appOperation)
        {
            AppName = appOperation.AppName;
            Command = appOperation.Command;
            Description = appOperation.Description;
            Label = appOperation.Label;
            Ref = appOperation.Ref;
        }
    }
}
