using System.Collections.Generic;
using alnevan.galnelio.capability;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.appresource
{
    /// <summary>
    /// Represents base for AppResources
    /// </summary>
    public abstract class AppResourceBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected AppResourceBase()
        {
            // New resources start with their own empty list rather than null, so readers can
            // count without a null check.
            Capabilities = new List<Capability>();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected AppResourceBase(AppResourceBase appResource)
        {
            IsProtected = appResource.IsProtected;
            AppHostType = appResource.AppHostType;
            Name = appResource.Name;
            ExtensionMode = appResource.ExtensionMode;
            WorkflowDefName = appResource.WorkflowDefName;
            AutomationId = appResource.AutomationId;
            // A null or empty source list maps to a new empty list, so null capabilities
            // never survive a copy.
            if (appResource.Capabilities != null && appResource.Capabilities.Count > 0)
            {
                Capabilities = new List<Capability>();
                foreach (Capability capability in appResource.Capabilities)
                {
                    // Each capability is copied through its own copy constructor, so the two
                    // resources do not share capability instances.
                    Capabilities.Add(new Capability(capability));
                }
            }
            else
            {
                Capabilities = new List<Capability>();
            }
        }

        /// <summary>
        /// Application factory (resource) mode, default is false
        /// </summary>
        public bool IsProtected
        {
            get { return _isProtected; }
            set { _isProtected = value; }
        }

        /// <summary>
        /// Gets or sets App host type
        /// </summary>
        public string AppHostType
        {
            get { return _appHostType; }
            set { _appHostType = value; }
        }

        /// <summary>
        /// Gets or sets whether resource definition is shared on server of locally on client
        /// </summary>
        public ExtensionMode ExtensionMode
        {
            get { return _extensionMode; }
            set { _extensionMode = value; }
        }

        /// <summary>
        /// Gets or sets name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the WFD for blueprint
        /// </summary>
        public string WorkflowDefName
        {
            get { return _workflowDefName; }
            set { _workflowDefName = value; }
        }
		
        /// <summary>
        /// Required capabilities
        /// </summary>
        public List<Capability> Capabilities
        {
            get { return _capabilities; }
            set { _capabilities = value; }
        }

        /// <summary>
        /// Automation id
        /// </summary>
        public string AutomationId
        {
            get { return _automationId; }
            set { _automationId = value; }
        }

		/// <summary>
		/// Backing fields behind plain accessors; the properties add no validation, so any value
		/// including null is accepted.
		/// </summary>
		private bool _isProtected;
		private string _appHostType;
		private string _name;
		private ExtensionMode _extensionMode;
        private string _workflowDefName;
		private List<Capability> _capabilities;
		private string _automationId;
    }
}
