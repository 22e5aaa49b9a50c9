/*
 * Converts a ViewCollection to and from its XML element in three parts: an optional platform hook
 * list, a platform script setting, and one child per View. When reading, the hooks and script are
 * handled first, then every View child in document order. Writing follows the same order, so the
 * output lists hooks, then the script, then the views. The three helper loaders are static and
 * built once, so every instance of this loader shares them. Each helper owns the format of its own
 * part.
 */
using System.Xml.Linq;
using System.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;                  
using alnevan.galnelio.data;                     
using alnevan.galnelio.data.loader;
using alnevan.galnelio.hook;                     
using alnevan.galnelio.hook.loader;              
using alnevan.galnelio.script;                   
using alnevan.galnelio.script.loader;
using alnevan.galnelio.appresource;              

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// view loader
    /// </summary>
    public class ViewCollectionLoader : LoaderBase<ViewCollection>
    {
        /// <summary>
        /// Shared by all instances and set once in the static constructor, before any instance
        /// method can run.
        /// </summary>
        static ViewLoader _viewLoader;
        static PlatformHookLoader _platformHookLoader;
        static ScriptSettingsLoader _scriptSettingsLoader;
        
        static ViewCollectionLoader()
        {
            _viewLoader = new ViewLoader();
            _platformHookLoader = new PlatformHookLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        /// <summary>
        /// initializes a new instance of the <see cref="ViewCollectionLoader"/> class.
        /// </summary>
        public ViewCollectionLoader()
            : base("Views", "ViewsList")
        {
        }

        /// <summary>
        /// Creates from XML.
        /// </summary>
        /// <param name="viewsXml">The view XML.</param>
        /// <param name="views">The app resource.</param>
        protected override void createFromXml(
            XElement viewsXml, ViewCollection views)
        {
            //platform hooks            
            XElement platformHooksXml = viewsXml.Element("PlatformHooks");
            // If the element is absent, PlatformHooks is left as it was on the passed-in
            // collection rather than being reset.
            if (platformHooksXml != null)
            {
                // ToList copies the loaded hooks into a concrete list, so the collection holds its
                // own list rather than a lazy sequence.
                views.PlatformHooks = _platformHookLoader.
                    CreateListFromXml(platformHooksXml).ToList();
            }

            //platform script
            views.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(viewsXml, "PlatformScript");

            // Only direct View children are read. Each one is appended in document order, and
            // duplicate names are not checked here.
            foreach (XElement viewXml in viewsXml.Elements("View"))
            {
                views.Add(_viewLoader.CreateFromXml(viewXml));
            }
        }

        /// <summary>
        /// Creates the XML.
        /// </summary>
        /// <param name="views">The app resource.</param>
        /// <param name="viewsXml">The app resource XML.</param>
        protected override void createXml(
            ViewCollection views, XElement viewsXml)
        {
            // An empty list writes nothing. Reading that XML back leaves PlatformHooks at the
            // collection's initial value instead of an empty list.
            if (views.PlatformHooks != null && views.PlatformHooks.Any())
            {
                viewsXml.Add(_platformHookLoader.CreateListXml(views.PlatformHooks));
            }

            //platform script
            if (views.PlatformScript != null)
            {
                // The element name "PlatformScript" matches the one passed to CreateFromParentXml
                // when reading, which keeps save and load symmetric.
                _scriptSettingsLoader.CreateInParentXml(viewsXml, "PlatformScript", views.PlatformScript);                
            }

            // Views are written after the hooks and the script. Reading looks elements up by name,
            // so this order does not affect loading.
            foreach (View view in views)
            {
                viewsXml.Add(_viewLoader.CreateXml(view));
            }
        }
    }
}
