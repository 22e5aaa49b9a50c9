/*
 * Holds a view definition as a plain data object, with no logic beyond its two constructors. The
 * parameterless constructor leaves a new View ready for a loader to fill. The copy constructor
 * first runs the AppResourceBase copy constructor, then assigns the scalar members and rebuilds
 * every nested member and list through that member's own copy constructor. A null nested member in
 * the source stays null in the copy, a null source LoadActions becomes a new empty one, and a null
 * source list becomes an empty list.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.data;
using alnevan.galnelio.hook;
using alnevan.galnelio.permission;
using alnevan.galnelio.script;
using alnevan.galnelio.ui.action;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// A view definition: the root of a control tree with its data sources, actions, events,
    /// menus, styles, scripts and hooks.
    /// </summary>
    public class View : AppResourceBase
    {
        /// <summary>
        /// The id, the lists and the load actions start out non-null, so loaders can add to them
        /// at once. Single actions, styles, menus, the permission and the position start out null.
        /// </summary>
        public View()
        {
            Id = new ControlId();
            Controls = new List<Control>();
            Actions = new List<Action>();
            Events = new List<Event>();
            Titles = new List<Title>();
            LoadActions = new LoadActions();
            DataSources = new List<DataSource>();
            ViewMenus = new List<ViewMenu>();
            ScriptImports = new List<ScriptImport>();
            BlockScriptImports = new List<BlockScriptImport>();
            HostHooks = new List<HostHook>();
            PlatformHooks = new List<PlatformHook>();
        }

        /// <summary>
        /// Copy constructor: nested objects and lists are copied, so the copy shares nothing that
        /// can change under it.
        /// </summary>
        public View(View view)
            : base(view)
        {
            // Unlike the nested members below, Id goes to the ControlId copy constructor with no
            // null check, so what a null source Id does depends on that constructor.
            Id = new ControlId(view.Id);
            // Strings, enums, booleans and longs are assigned directly; strings are immutable, so
            // later edits to the source cannot show through in the copy.
            Ref = view.Ref;
            AppName = view.AppName;
            Title = view.Title;
            Type = view.Type;
            AllowInputWhenBusy = view.AllowInputWhenBusy;
            ShowTitle = view.ShowTitle;
            ShowCurrentListInTitle = view.ShowCurrentListInTitle;
            ShowCurrentListItemInTitle = view.ShowCurrentListItemInTitle;
            IsCloseable = view.IsCloseable;
            IsMobileReady = view.IsMobileReady;
            IsWindow = view.IsWindow;
            ConfigurationEnabled = view.ConfigurationEnabled;
            IsActionable = view.IsActionable;
            IsAnchorable = view.IsAnchorable;
            IsCollapsable = view.IsCollapsable;
            IsExpandable = view.IsExpandable;
            IsMovable = view.IsMovable;
            IsReadonly = view.IsReadonly;
            IsResizable = view.IsResizable;
            ShowGridLines = view.ShowGridLines;
            ModelClass = view.ModelClass;
            ViewClass = view.ViewClass;
            ItemDataSource = view.ItemDataSource;
            DomainShareId = view.DomainShareId;
            DomainPartitionId = view.DomainPartitionId;
            DomainShareEntityId = view.DomainShareEntityId;

            // Each optional nested member is copied only when the source has one, so a null stays
            // null, the same state a new View starts in for these members.
            if (view.Permission != null)
            {
                Permission = new Permission(view.Permission);
            }

            // LoadActions is the only nested member that never ends up null here: a null source
            // still gets a new empty LoadActions, matching what the parameterless constructor
            // gives.
            LoadActions = view.LoadActions != null ? new LoadActions(view.LoadActions) : new LoadActions();

            if (view.Position != null)
            {
                Position = new Position(view.Position);
            }

            if (view.RefreshAction != null)
            {
                // The refresh action goes through the same Action copy constructor that the
                // Actions list uses below.
                RefreshAction = new Action(view.RefreshAction);
            }

            if (view.Style != null)
            {
                Style = new Style(view.Style);
            }

            if (view.HeaderStyle != null)
            {
                HeaderStyle = new Style(view.HeaderStyle);
            }

            if (view.DataSource != null)
            {
                DataSource = new DataSource(view.DataSource);
            }

            if (view.Menu != null)
            {
                Menu = new Menu(view.Menu);
            }

            if (view.ModalMenu != null)
            {
                ModalMenu = new Menu(view.ModalMenu);
            }

            if (view.Reuse != null)
            {
                Reuse = new Reuse(view.Reuse);
            }

            if (view.HostScript != null)
            {
                HostScript = new ScriptSettings(view.HostScript);
            }

            if (view.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(view.PlatformScript);
            }

            // Each list is recreated even when the source list is null, so the copy always has a
            // list. Items are copied one by one in source order, so positions match. For example,
            // a source with three controls gives a new list of three new Control objects in the
            // same order.
            Controls = new List<Control>();
            if (view.Controls != null)
            {
                foreach (Control control in view.Controls)
                {
                    Controls.Add(new Control(control));
                }
            }

            Actions = new List<Action>();
            if (view.Actions != null)
            {
                foreach (Action action in view.Actions)
                {
                    Actions.Add(new Action(action));
                }
            }

            Events = new List<Event>();
            if (view.Events != null)
            {
                foreach (Event e in view.Events)
                {
                    Events.Add(new Event(e));
                }
            }

            Titles = new List<Title>();
            if (view.Titles != null)
            {
                foreach (Title title in view.Titles)
                {
                    Titles.Add(new Title(title));
                }
            }

            DataSources = new List<DataSource>();
            if (view.DataSources != null)
            {
                foreach (DataSource dataSource in view.DataSources)
                {
                    DataSources.Add(new DataSource(dataSource));
                }
            }

            ViewMenus = new List<ViewMenu>();
            if (view.ViewMenus != null)
            {
                foreach (ViewMenu viewMenu in view.ViewMenus)
                {
                    ViewMenus.Add(new ViewMenu(viewMenu));
                }
            }

            ScriptImports = new List<ScriptImport>();
            if (view.ScriptImports != null)
            {
                foreach (ScriptImport scriptImport in view.ScriptImports)
                {
                    ScriptImports.Add(new ScriptImport(scriptImport));
                }
            }

            BlockScriptImports = new List<BlockScriptImport>();
            if (view.BlockScriptImports != null)
            {
                foreach (BlockScriptImport blockScriptImport in view.BlockScriptImports)
                {
                    // Here only Ref is carried into a new BlockScriptImport, not a copy
                    // constructor call as with the other lists.
                    BlockScriptImports.Add(new BlockScriptImport { Ref = blockScriptImport.Ref });
                }
            }

            // Host hooks and platform hooks are kept in separate lists and copied separately, each
            // with its own copy constructor.
            HostHooks = new List<HostHook>();
            if (view.HostHooks != null)
            {
                foreach (HostHook hostHook in view.HostHooks)
                {
                    HostHooks.Add(new HostHook(hostHook));
                }
            }

            PlatformHooks = new List<PlatformHook>();
            if (view.PlatformHooks != null)
            {
                foreach (PlatformHook platformHook in view.PlatformHooks)
                {
                    PlatformHooks.Add(new PlatformHook(platformHook));
                }
            }
        }

        /// <summary>
        /// All members are plain auto properties with no checks. Any of them, including the lists
        /// the constructors fill, can be set to null afterwards, so code outside the constructors
        /// cannot rely on them being non-null.
        /// </summary>
        public ControlId Id { get; set; }

        public string Ref { get; set; }

        public string AppName { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Type and AllowInputWhenBusy are enums, so a new View holds their zero value until
        /// something sets them.
        /// </summary>
        public ViewType Type { get; set; }

        public AllowInputWhenBusyType AllowInputWhenBusy { get; set; }

        /// <summary>
        /// Every boolean flag starts false in a new View. For example, ShowTitle, IsCloseable and
        /// IsReadonly are all false until a loader sets them.
        /// </summary>
        public bool ShowTitle { get; set; }

        public bool ShowCurrentListInTitle { get; set; }

        public bool ShowCurrentListItemInTitle { get; set; }

        public bool IsCloseable { get; set; }

        public bool IsMobileReady { get; set; }

        public bool IsWindow { get; set; }

        public bool ConfigurationEnabled { get; set; }

        public bool IsActionable { get; set; }

        public bool IsAnchorable { get; set; }

        public bool IsCollapsable { get; set; }

        public bool IsExpandable { get; set; }

        public bool IsMovable { get; set; }

        public bool IsReadonly { get; set; }

        public bool IsResizable { get; set; }

        public bool ShowGridLines { get; set; }

        public string ModelClass { get; set; }

        public string ViewClass { get; set; }

        public string ItemDataSource { get; set; }

        public string DomainShareId { get; set; }

        /// <summary>
        /// The two domain ids are longs and start at 0 in a new View, while DomainShareId is a
        /// string and starts null.
        /// </summary>
        public long DomainPartitionId { get; set; }

        public long DomainShareEntityId { get; set; }

        public Permission Permission { get; set; }

        /// <summary>
        /// Both constructors set this to a non-null LoadActions; it can only become null through
        /// this setter.
        /// </summary>
        public LoadActions LoadActions { get; set; }

        public Position Position { get; set; }

        public Action RefreshAction { get; set; }

        public Style Style { get; set; }

        public Style HeaderStyle { get; set; }

        public DataSource DataSource { get; set; }

        public Menu Menu { get; set; }

        public Menu ModalMenu { get; set; }

        public Reuse Reuse { get; set; }

        public ScriptSettings HostScript { get; set; }

        public ScriptSettings PlatformScript { get; set; }

        /// <summary>
        /// Controls holds the top controls of the view's tree. The copy constructor copies each
        /// entry with the Control copy constructor, so a copied view gets its own Control objects.
        /// </summary>
        public List<Control> Controls { get; set; }

        public List<Action> Actions { get; set; }

        public List<Event> Events { get; set; }

        public List<Title> Titles { get; set; }

        public List<DataSource> DataSources { get; set; }

        public List<ViewMenu> ViewMenus { get; set; }

        public List<ScriptImport> ScriptImports { get; set; }

        /// <summary>
        /// Of all the lists, this is the one the copy constructor rebuilds from Ref alone.
        /// </summary>
        public List<BlockScriptImport> BlockScriptImports { get; set; }

        public List<HostHook> HostHooks { get; set; }

        public List<PlatformHook> PlatformHooks { get; set; }
    }
}
