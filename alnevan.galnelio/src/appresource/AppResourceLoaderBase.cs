using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.capability.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.appresource
{
    /// <summary>
    /// Base class for loaders of app resource
    /// </summary>
    /// <typeparam name="T">Type of app resource</typeparam>
    public abstract class AppResourceLoaderBase<T> : LoaderBase<T> 
        where T : AppResourceBase, new()
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="singularXmlName">Name of node that capsule single instance</param>
        /// <param name="pluralXmlName">Name of node that capsule plural instances</param>
        protected AppResourceLoaderBase(string singularXmlName, string pluralXmlName)
          : this(singularXmlName, pluralXmlName, null)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="singularXmlName">Name of node that capsule single instance</param>
        /// <param name="pluralXmlName">Name of node that capsule plural instances</param>
        /// <param name="session">Session to use for loading, if the default session is not required for loader</param>
        protected AppResourceLoaderBase(string singularXmlName, string pluralXmlName, SessionInstance session)
          : base(singularXmlName, pluralXmlName, session)
        { }

        /// <summary>
        /// Fill app resource from an XML
        /// </summary>
        /// <param name="appResourceXml">source XML</param>
        /// <param name="appResource">destination app resource</param>
        protected override void createFromXml(XElement appResourceXml, T appResource)
        {
            // Missing elements take defaults: AppHostType "Default", Name, WorkflowDefName and
            // AutomationId empty, ExtensionMode Default.
            appResource.IsProtected = appResourceXml.GetBool("IsProtected");
            appResource.AppHostType = appResourceXml.GetString("AppHostType", "Default");
            appResource.Name = appResourceXml.GetString("Name", string.Empty);
            // An absent or unrecognised ExtensionMode text falls back to ExtensionMode.Default.
            appResource.ExtensionMode = EnumHelper<ExtensionMode>.Parse(appResourceXml.GetString("ExtensionMode"), alnevan.galnelio.appresource.ExtensionMode.Default);
            appResource.WorkflowDefName = appResourceXml.GetString("WorkflowDefName", string.Empty);
            appResource.AutomationId = appResourceXml.GetString("AutomationId", string.Empty);
            var capabilitiesXml = appResourceXml.Element("Capabilities");
            // Without a Capabilities element the resource keeps its current list, its own empty
            // one on a new instance.
            if (capabilitiesXml != null)
            {
                appResource.Capabilities = _capabilityLoader.CreateListFromXml(capabilitiesXml).ToList();
            }
        }

        /// <summary>
        /// Create XML from an app resource instance
        /// </summary>
        /// <param name="appResource">source app resource</param>
        /// <param name="appResourceXml">destination XML</param>
        protected override void createXml(T appResource, XElement appResourceXml)
        {
            // Default values are passed so values equal to them need not be written, matching the
            // defaults used when reading.
            appResourceXml.SetValue("IsProtected", appResource.IsProtected, false);
            appResourceXml.SetValue("AppHostType", appResource.AppHostType, "Default");
            appResourceXml.SetValue("Name", appResource.Name, null);
            appResourceXml.SetValue("WorkflowDefName", appResource.WorkflowDefName, null);
            appResourceXml.SetValue("AutomationId", appResource.AutomationId, null);
            // Default mode is never written; reading treats its absence as Default, so the round
            // trip holds.
            if (appResource.ExtensionMode != ExtensionMode.Default)
            {
                appResourceXml.SetValue("ExtensionMode", appResource.ExtensionMode.ToString(), null);
            }
            // An empty list writes no element, and reading it back keeps the resource's own empty list.
            if (appResource.Capabilities != null && appResource.Capabilities.Count > 0)
            {
                appResourceXml.Add(_capabilityLoader.CreateListXml(appResource.Capabilities, "Capabilities"));
            }
        }

        /// <summary>
        /// One capability loader shared by every loader of the same T, created in the static
        /// constructor.
        /// </summary>
        private static CapabilityLoader _capabilityLoader;

        static AppResourceLoaderBase()
        {
            _capabilityLoader = new CapabilityLoader();
        }

    }
}
