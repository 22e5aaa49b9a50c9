/*
 * Maps a View to and from XML, building on AppResourceLoaderBase, which handles the shared
 * resource fields before this class adds view-specific ones. Reading first takes scalar settings,
 * with explicit defaults where given. It then loads optional child sections: permission, load
 * actions, controls, actions, events, styles, menus, titles, data sources, reuse, script imports,
 * scripts, hooks and domain ids. Each section is delegated to a dedicated loader. createXml writes
 * the same keys and passes the same defaults used when reading. All sub-loaders are static and
 * shared, and ViewMenuLoader at the end of the file handles the named-menu entries a view can
 * hold.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using alnevan.galnelio.utility;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.script.loader;     
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.hook;                 
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.script;            
using alnevan.galnelio.loader;
using System.Collections.Generic;


namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// view loader
    /// </summary>
    public class ViewLoader : AppResourceLoaderBase<View>
    {
        #region Fields

        /// <summary>
        /// Every loader field is static, created once in the static constructor and shared by all
        /// ViewLoader instances. _dataSourceLoader and _dataLoader are two separate
        /// DataSourceLoader objects: the first handles the single DataSourceName entry and the
        /// second handles the DataSources list.
        /// </summary>
        static LoadActionsLoader _loadActionsLoader;
        static PermissionLoader _permissionLoader;
        static PositionLoader _positionLoader;
        static ActionLoader _actionLoader;
        static ControlLoader _controlLoader;
        static EventLoader _eventLoader;
        static StyleLoader _styleLoader;
        static DataSourceLoader _dataSourceLoader;
        static MenuLoader _menuLoader;
        static ViewMenuLoader _viewMenuLoader;
        static TitleLoader _titleLoader;
        static DataSourceLoader _dataLoader;
        static ReuseLoader _reuseLoader;
        static ScriptSettingsLoader _scriptSettingsLoader;
        static HostHookLoader _hostHookLoader;
        static PlatformHookLoader _platformHookLoader;

        /// <summary>
        /// Runs once before first use of the class, so every field below is set before any instance
        /// method reads it.
        /// </summary>
        static ViewLoader()
        {
            _loadActionsLoader = new LoadActionsLoader();
            _permissionLoader = new PermissionLoader();
            _positionLoader = new PositionLoader();
            _actionLoader = new ActionLoader();
            _controlLoader = new ControlLoader();
            _eventLoader = new EventLoader();
            _styleLoader = new StyleLoader();
            _dataSourceLoader = new DataSourceLoader();
            _menuLoader = new MenuLoader();
            _viewMenuLoader = new ViewMenuLoader();
            _titleLoader = new TitleLoader();
            _dataLoader = new DataSourceLoader();
            _reuseLoader = new ReuseLoader();
            _hostHookLoader = new HostHookLoader();
            _platformHookLoader = new PlatformHookLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        #endregion

        /// <summary>
        /// initializes a new instance of the <see cref="ViewLoader"/> class.
        /// </summary>
        public ViewLoader() : base("View", "Views") { }

        /// <summary>
        /// Has three outcomes, checked in order. A non-empty string under xmlName gives a View
        /// holding only that reference. Otherwise, a child element named xmlName is loaded in full.
        /// Otherwise, an empty new View is returned, so the result is never null. Example: with
        /// xmlName "Detail" and a value "Orders", the result has Ref "Orders" and every other field
        /// at its default.
        /// </summary>
        public View CreateFromParentXml(XElement parentXml, string xmlName)
        {
            // The reference check runs first, so when a non-empty string and a child element could
            // both be found, the reference form wins.
            if (!string.IsNullOrEmpty(parentXml.GetString(xmlName)))
            {
                View view = new View();
                view.Ref = parentXml.GetString(xmlName);                
                return view;
            }

            if (parentXml.Element(xmlName) != null)
            {
                return CreateFromXml(parentXml.Element(xmlName));
            }
  
            // Callers get an empty View rather than null. They cannot tell an absent entry from an
            // empty one by a null check.
            return new View();
        }

        /// <summary>
        /// Creates from XML.
        /// </summary>
        /// <param name="viewXml">The app resource XML.</param>
        /// <param name="view">The app resource.</param>
        protected override void createFromXml(
            XElement viewXml, View view)
        {
            // Runs the base reading first. view.Name is not read from XML in this method, yet it
            // is copied into Id below, so it must already hold its value by then.
            base.createFromXml(viewXml, view);

            // The second argument is the fallback handed to the parser when the text gives no
            // usable value.
            view.AllowInputWhenBusy = EnumHelper<AllowInputWhenBusyType>.
                Parse(viewXml.GetString("AllowInputWhenBusy"), AllowInputWhenBusyType.Default);

            view.ShowCurrentListInTitle = viewXml.GetBool("ShowCurrentListInTitle");
            view.ShowCurrentListItemInTitle = viewXml.GetBool("ShowCurrentListItemInTitle");
            // ShowTitle falls back to true, unlike the other title flags just above, which use the
            // helper's own default.
            view.ShowTitle = viewXml.GetBool("ShowTitle", true);
            view.IsCloseable = viewXml.GetBool("IsCloseable");
            view.IsMobileReady = viewXml.GetBool("IsMobileReady");
            view.AppName = viewXml.GetString("AppName");
            // Type is stored through ToString in createXml, so the text read here is the enum
            // member name that was saved.
            view.Type = EnumHelper<ViewType>.Parse(
                viewXml.GetString("Type"), ViewType.Dynamic);

            view.Ref = viewXml.GetString("Ref");

            // Id.Name is never written to XML; it is rebuilt from Name on every load.
            view.Id.Name = view.Name;
            view.Id.Description = viewXml.GetString("Description");
            view.Id.Label = viewXml.GetString("Label");


            // Several flags here default to true when absent; createXml writes them against the
            // same defaults.
            view.IsWindow = viewXml.GetBool("IsWindow", true);
            view.Title = viewXml.GetString("Title");
            view.ConfigurationEnabled = viewXml.GetBool("ConfigurationEnabled");
            view.HeaderStyle = new StyleLoader().CreateFromXml(viewXml);
            view.IsActionable = viewXml.GetBool("IsActionable", true);
            view.IsAnchorable = viewXml.GetBool("IsAnchorable", true);
            view.IsCollapsable = viewXml.GetBool("IsCollapsable", true);
            view.IsExpandable = viewXml.GetBool("IsExpandable", true);
            view.IsMovable = viewXml.GetBool("IsMovable", true);
            view.IsReadonly = viewXml.GetBool("IsReadonly", false);
            view.IsResizable = viewXml.GetBool("IsResizable", true);
            view.ShowGridLines = viewXml.GetBool("ShowGridLines", false);
            view.ModelClass = viewXml.GetString("ModelClass");
            view.ViewClass = viewXml.GetString("ViewClass");
            view.ItemDataSource = viewXml.GetString("ItemDataSource");

            // A missing Permission element leaves view.Permission unchanged. createXml writes it
            // only when non-null, so the two sides agree.
            XElement permissionXml = viewXml.Element("Permission");
            if (permissionXml != null)
            {
                view.Permission = _permissionLoader.CreateFromXml(permissionXml);
            }

            XElement loadActionsXml = viewXml.Element("LoadActions");
            if (loadActionsXml != null)
            {
                view.LoadActions = _loadActionsLoader.CreateFromXml(loadActionsXml);
            }

            // Position is read from the view element itself, with no child name, and createXml
            // writes it back the same way through SetParentXml.
            view.Position = _positionLoader.CreateFromParentXml(viewXml);
            view.RefreshAction = _actionLoader.CreateFromParentXml(viewXml, "RefreshAction");

            //controls
            XElement controlsXml = viewXml.Element("Controls");
            if (controlsXml != null)
            {
                // Controls are appended in document order to the existing view.Controls
                // collection. Loading into a View that already holds controls adds to them rather
                // than replacing them.
                foreach (XElement control in controlsXml.Elements("Control"))
                {
                    Control ctrl = _controlLoader.CreateFromXml(control);
                    view.Controls.Add(ctrl);
                }
            }

            //actions
            XElement actionsXml = viewXml.Element("Actions");
            if (actionsXml != null)
            {
                foreach (XElement action in actionsXml.Elements("Action"))
                {
                    // The type is fully qualified because System is imported, and System.Action
                    // would otherwise clash with this Action name.
                    alnevan.galnelio.ui.action.Action act = _actionLoader.
                        CreateFromXml(action);
                    view.Actions.Add(act);
                }
            }

            //events
            XElement eventsXml = viewXml.Element("Events");
            if (eventsXml != null)
            {
                foreach (XElement _event in eventsXml.Elements("Event"))
                {
                    Event evt = _eventLoader.CreateFromXml(_event);
                    view.Events.Add(evt);
                }
            }            

            // Both styles are read by child name, the same names createXml uses when it writes
            // them.
            view.HeaderStyle = _styleLoader.CreateFromParentXml(viewXml, "HeaderStyle");
            view.Style = _styleLoader.CreateFromParentXml(viewXml, "Style");
            // The data source is looked up under "DataSourceName", and createXml writes it back
            // under that same name.
            view.DataSource = _dataSourceLoader.CreateFromParentXml(viewXml, "DataSourceName");
            view.Menu = _menuLoader.CreateFromParentXml(viewXml, "Menu");
            view.ModalMenu = _menuLoader.CreateFromParentXml(viewXml, "ModalMenu");

            #region Titles

            // ViewMenus is replaced with a new list, whereas Titles below are appended to the
            // existing collection.
            XElement viewMenusXml = viewXml.Element("ViewMenus");
            if (viewMenusXml != null)
            {
                view.ViewMenus = _viewMenuLoader.CreateListFromXml(viewMenusXml).ToList();
            }

            //titles
            XElement titlesXml = viewXml.Element("Titles");
            if (titlesXml != null)
            {
                foreach (XElement title in titlesXml.Elements("Title"))
                {
                    Title ttl = _titleLoader.CreateFromXml(title);
                    view.Titles.Add(ttl);
                }
            }
            #endregion

            #region Data Sources

            // The list replaces view.DataSources as a whole. It is handled by _dataLoader, not the
            // single-entry _dataSourceLoader.
            XElement dataSourcesXml = viewXml.Element("DataSources");
            if (dataSourcesXml != null)
            {
                view.DataSources = _dataLoader.CreateListFromXml(dataSourcesXml).
                    ToList();
            }
            #endregion

            #region reuse settings

            XElement reusesXml = viewXml.Element("Reuse");
            if (reusesXml != null)
            {
                view.Reuse = _reuseLoader.CreateFromXml(reusesXml);
            }

            #endregion
            #region javascript

            // Each Import contributes only its Ref, and nothing else in the element is kept.
            // createXml writes Ref back as an attribute.
            XElement scriptImportsXml = viewXml.Element("ScriptImports");
            if (scriptImportsXml != null)
            {
                foreach (XElement importXml in scriptImportsXml.Elements("Import"))
                {                   
                    view.ScriptImports.Add(new ScriptImport()
                                            {
                                                Ref = importXml.GetString("Ref")
                                            });                
                }
            }

            XElement blockScriptImportsXml = viewXml.Element("BlockScriptImports");

            if (blockScriptImportsXml != null)
            {
                foreach (XElement importXml in blockScriptImportsXml.Elements("Import"))
                {                   
                    view.BlockScriptImports.Add(new alnevan.galnelio.blockscript.BlockScriptImport()
                                            {
                                                Ref = importXml.GetString("Ref")
                                            });                
                }
            }

            // Both script settings are always assigned, whether or not their elements are present;
            // what comes back when one is absent is decided by ScriptSettingsLoader.
            view.HostScript = _scriptSettingsLoader.CreateFromParentXml(viewXml, "HostScript");
            view.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(viewXml, "PlatformScript");

               
            #endregion

            #region hooks

            //host hooks
            XElement hostHooksXml = viewXml.Element("HostHooks");
            // Hooks are appended to the existing collections rather than replacing them, so
            // repeated loads into the same View accumulate entries.
            if (hostHooksXml != null)
            {
                view.HostHooks.AddRange(_hostHookLoader.CreateListFromXml(hostHooksXml));
            }

            //platform hooks
            XElement platformHooksXml = viewXml.Element("PlatformHooks");
            if (platformHooksXml != null)
            {
                view.PlatformHooks.AddRange(_platformHookLoader.CreateListFromXml(platformHooksXml));
            }

            #endregion

            // The two numeric ids are read as long values. createXml passes 0L as their default.
            view.DomainShareId = viewXml.GetString("DomainShareId");
            view.DomainPartitionId = viewXml.GetLong("DomainPartitionId");
            view.DomainShareEntityId = viewXml.GetLong("DomainShareEntityId");
        }

        /// <summary>
        /// Creates the XML.
        /// </summary>
        /// <param name="view">The app resource.</param>
        /// <param name="viewXml">The app resource XML.</param>
        protected override void createXml(
            View view, XElement viewXml)
        {
            // Base fields are written first, matching the order in createFromXml.
            base.createXml(view, viewXml);
            // The enum is written by member name, which is the text createFromXml parses back.
            viewXml.SetValue("AllowInputWhenBusy", view.AllowInputWhenBusy.ToString());
            viewXml.SetValue("ShowCurrentListInTitle", view.ShowCurrentListInTitle, false);
            viewXml.SetValue("ShowCurrentListItemInTitle", view.ShowCurrentListItemInTitle, false);
            viewXml.SetValue("ShowTitle", view.ShowTitle, true);
            viewXml.SetValue("IsCloseable", view.IsCloseable, false);
            viewXml.SetValue("IsMobileReady", view.IsMobileReady, false);
            viewXml.SetValue("AppName", view.AppName);
            viewXml.SetValue("Type", view.Type.ToString());
            viewXml.SetValue("Ref", view.Ref);
            // Only Description and Label are written from Id; Id.Name is skipped because loading
            // derives it from Name.
            viewXml.SetValue("Description", view.Id.Description);
            viewXml.SetValue("Label", view.Id.Label);          
            // Each flag here passes the same default as its matching read, including the ones that
            // default to true.
            viewXml.SetValue("IsWindow", view.IsWindow, true);
            viewXml.SetValue("Title", view.Title);
            viewXml.SetValue("ConfigurationEnabled", view.ConfigurationEnabled, false);
            viewXml.SetValue("IsActionable", view.IsActionable, true);
            viewXml.SetValue("IsAnchorable", view.IsAnchorable, true);
            viewXml.SetValue("IsCollapsable", view.IsCollapsable, true);
            viewXml.SetValue("IsExpandable", view.IsExpandable, true);
            viewXml.SetValue("IsMovable", view.IsMovable, true);
            viewXml.SetValue("IsReadonly", view.IsReadonly, false);
            viewXml.SetValue("IsResizable", view.IsResizable, true);
            viewXml.SetValue("ShowGridLines", view.ShowGridLines, false);
            viewXml.SetValue("ModelClass", view.ModelClass);
            viewXml.SetValue("ViewClass", view.ViewClass);
            viewXml.SetValue("ItemDataSource", view.ItemDataSource);
            

            // Each optional section below is written only when set, so a missing section loads
            // back as the View's initial value.
            if (view.Permission != null)
            {
                viewXml.Add(_permissionLoader.CreateXml(view.Permission, "Permission"));
            }

            if (view.LoadActions != null)
            {
                viewXml.Add(_loadActionsLoader.CreateXml(view.LoadActions));
            }

            //data sources
            if (view.DataSources != null && view.DataSources.Any())
            {
                // The list goes through _dataLoader, the same loader createFromXml uses for the
                // DataSources element.
                viewXml.Add(_dataLoader.CreateListXml(view.DataSources));
            }

            if (view.RefreshAction != null)
            {
                viewXml.Add(_actionLoader.CreateXml(view.RefreshAction, "RefreshAction"));
            }

            if (view.Style != null)
            {
                viewXml.Add(_styleLoader.CreateXml(view.Style, "Style"));
            }

            if (view.HeaderStyle != null)
            {
                viewXml.Add(_styleLoader.CreateXml(view.HeaderStyle, "HeaderStyle"));
            }

            if (view.Position != null)
            {
                // SetParentXml writes onto viewXml itself rather than adding a child element,
                // mirroring how Position is read.
                _positionLoader.SetParentXml(viewXml, view.Position);
            }

            // Controls is always written, even when empty, while Actions, Events and Titles are
            // written only when non-empty. Reading an empty Controls element adds nothing, so both
            // forms load the same.
            XElement controlsXml = new XElement("Controls");
            foreach (Control ctl in view.Controls)
            {
                XElement controlXml = _controlLoader.CreateXml(ctl);
                controlsXml.Add(controlXml);
            }
            viewXml.Add(controlsXml);                       

            // Actions are counted directly, with no null check, so the collection is expected to
            // exist on every View.
            if (view.Actions.Count > 0)
            {
                XElement actsXml = new XElement("Actions");

                // Each action is written by the default CreateXml overload, while RefreshAction
                // above is given an explicit element name.
                foreach (alnevan.galnelio.ui.action.Action act in view.Actions)
                {
                    XElement actXml = _actionLoader.CreateXml(act);
                    actsXml.Add(actXml);
                }

                viewXml.Add(actsXml);
            }

            //events
            if (view.Events.Count > 0)
            {
                XElement eventsXml = new XElement("Events");

                foreach (Event evt in view.Events)
                {
                    XElement eventXml = _eventLoader.CreateXml(evt);
                    eventsXml.Add(eventXml);
                }

                viewXml.Add(eventsXml);
            }

            if (view.Titles.Count > 0)
            {
                XElement titlesXml = new XElement("Titles");
                foreach (Title ttl in view.Titles)
                {
                    XElement titleXml = _titleLoader.CreateXml(ttl);
                    titlesXml.Add(titleXml);
                }

                viewXml.Add(titlesXml);
            }

            if (view.DataSource != null)
            {
                viewXml.Add(_dataSourceLoader.CreateXml(view.DataSource, "DataSourceName"));
            }

            if (view.Menu != null)
            {
                // Both menus go through CreateInParentXml, with the names createFromXml reads them
                // back by.
                _menuLoader.CreateInParentXml(viewXml, "Menu", view.Menu);
            }

            if (view.ModalMenu != null)
            {
                _menuLoader.CreateInParentXml(viewXml, "ModalMenu", view.ModalMenu);
            }

            // Unlike Titles, ViewMenus is written as a single list element by the view-menu
            // loader.
            if (view.ViewMenus != null && view.ViewMenus.Count > 0)
            {
                viewXml.Add(_viewMenuLoader.CreateListXml(view.ViewMenus));
            }

            if (view.Reuse != null)
            {
                viewXml.Add(_reuseLoader.CreateXml(view.Reuse));
            }
              
            #region js imports

            // Each import needs a non-null Ref, because XAttribute rejects a null value.
            if (view.ScriptImports != null && view.ScriptImports.Any())
            {
                XElement scriptImportsXml = new XElement("ScriptImports");

                foreach (ScriptImport importScript in view.ScriptImports)
                {
                    scriptImportsXml.Add(
                        new XElement("Import", new XAttribute("Ref", importScript.Ref))
                        );                    
                }               
                viewXml.Add(scriptImportsXml);                
            }          
                        
            if (view.BlockScriptImports != null && view.BlockScriptImports.Any())
            {
                XElement blockScriptImportsXml = new XElement("BlockScriptImports");

                foreach (alnevan.galnelio.blockscript.BlockScriptImport importScript in view.BlockScriptImports)
                {
                    blockScriptImportsXml.Add(
                        new XElement("Import", new XAttribute("Ref", importScript.Ref))
                        );
                }
                viewXml.Add(blockScriptImportsXml);
            }
            

            // The script settings are passed without a null check here; how a null setting is
            // written is up to ScriptSettingsLoader.
            _scriptSettingsLoader.CreateInParentXml(viewXml, "HostScript", view.HostScript);
            _scriptSettingsLoader.CreateInParentXml(viewXml, "PlatformScript", view.PlatformScript);

            viewXml.SetValue("DomainShareId", view.DomainShareId);
            // 0L is typed long so it matches the property, which GetLong filled in when loading.
            viewXml.SetValue("DomainPartitionId", view.DomainPartitionId, 0L);
            viewXml.SetValue("DomainShareEntityId", view.DomainShareEntityId, 0L);

            #endregion

            #region hooks

            //host hooks
            if (view.HostHooks != null && view.HostHooks.Count > 0)
            {
                viewXml.Add(_hostHookLoader.CreateListXml(view.HostHooks, "HostHooks"));
            }

            //platform hooks
            if (view.PlatformHooks != null && view.PlatformHooks.Count > 0)
            {
                viewXml.Add(_platformHookLoader.CreateListXml(view.PlatformHooks, "PlatformHooks"));
            }

            #endregion
        }
    }
   
    /// <summary>
    /// Loads and saves one named menu entry of a view: the entry's Name and a Menu stored under the
    /// child name "Menu". Unlike ViewLoader's static loaders, each ViewMenuLoader has its own
    /// MenuLoader.
    /// </summary>
    public class ViewMenuLoader : LoaderBase<ViewMenu>
    {
        protected MenuLoader _menuLoader = new MenuLoader();
        public ViewMenuLoader() : base("ViewMenu", "ViewMenus") { }

        protected override void createFromXml(
            XElement viewMenuXml, ViewMenu viewMenu)
        {
            viewMenu.Name = viewMenuXml.GetString("Name");
            // The menu is read by child name. createXml writes it back under the same name, and
            // only when it is non-null.
            viewMenu.Menu = _menuLoader.CreateFromParentXml(viewMenuXml, "Menu");
        }

        protected override void createXml(
            ViewMenu viewMenu, XElement viewMenuXml)
        {
            viewMenuXml.SetValue("Name", viewMenu.Name);
            // A null Menu writes nothing, so the entry carries only its Name.
            if (viewMenu.Menu != null)
            {
                _menuLoader.CreateInParentXml(viewMenuXml, "Menu", viewMenu.Menu);
            }
        }
    }
}
