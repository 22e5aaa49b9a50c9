using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.condition;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.behavior;
using alnevan.galnelio.permission;
using alnevan.galnelio.parameter;
using alnevan.galnelio.hook;
using alnevan.galnelio.script;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// One control definition from a view template. It holds data binding, actions, events,
    /// conditions, permissions and layout values, and can hold child controls and a header control,
    /// so a single instance can be the root of a whole tree.
    /// </summary>
    public class Control
    {
        private Action _action;
        private List<Action> _actions;
        private string _automationId;
        private List<Action> _preActions;
        private string _addText;
        private string _alternateRowColor;
        private BooleanType _autoSave;
        private string _baseUrl;
        private string _behavior;
        private Cardinality _cardinality;
        private Action _cellChangedAction;
        private List<Control> _controls;
        private string _dataTag;
        private string _customDisplayLabel;
        private string _customReturnAttribute;
        private string _dataSource;
        private string _dataSourceField;
        private List<DataSourceField> _dataSourceFields;
        private string _dataSourceSortField;
        private ParameterCollection _dataSourceParameters;
        private string _dataViewName;
        private string _domainKey;
        private string _domainShareId;
        private string _domainPartitionId;
        private Action _doubleClickAction;
        private List<Conditional> _enabledWhen;
        private string _entityDef;
        private List<Event> _events;
        private string _exportDataSourceName;
        private FieldControlType _fieldType;
        private string _fileType;
        private string _filterControlName;
        private string _filterInvalidAttribute;
        private string _format;
        private string _groupByControlName;
        private Control _header;
        private string _headerLabel;
        private Style _headerStyle;
        private BooleanType _hideHeader;
        private ScriptSettings _hostScript;
        private List<HostHook> _hostHooks;
        private string _hoverText;
        private ControlId _id;
        private string _image;
        private string _imageSourceUri;
        private BooleanType _isActionable;
        private BooleanType _isCollapsed;
        private BooleanType _isCollapsible;
        private BooleanType _isDefault;
        private BooleanType _isDraggable;
        private BooleanType _isEditable;
        private BooleanType _isEnabled;
        private BooleanType _isMultiLine;
        private BooleanType _isRequired;
        private BooleanType _isSortable;
        private BooleanType _isTabStop;
        private BooleanType _isVisible;
        private string _itemsDataSource;
        private string _itemsDataSourceField;
        private ParameterCollection _itemsDataSourceParameters;
        private string _labelSuffixDataSource;
        private string _labelSuffixDataSourceField;
        private string _labelSuffixFormat;
        private double _labelWidth;
        private long _lines;
        private LoadActions _loadActions;
        private string _lookupDataSource;
        private string _lookupParent;
        private string _lookupDataSourceParams;
        private long _maxHeight;
        private long _maxLength;
        private int _maxDecimalPlaces;
        private long _maxWidth;
        private Menu _menu;
        private long _minHeight;
        private long _minWidth;
        private int _order;
        private ParameterCollection _parameters;
        private Permission _permission;
        private Permission _viewPermission;
        private Permission _editPermission;
        private Position _position;
        private string _radioGroupName;
        private ScrollType _scroll;
        private string _searchControlName;
        private Action _selectAction;
        private List<SelectAction> _selectActions;
        private string _selectMode;
        private ControlSettings _settings;
        private BooleanType _showGridLines;
        private string _dataSourceDirtyMessage;
        private BooleanType _showDataSourceDirtyMessage;
        private Action _sortAction;
        private long _stretchColumnNumber;
        private Style _style;
        private int _tabIndex;
        private string _type;
        private BooleanType _validateUnresolvedAsEmail;
        private List<Validation> _validations;
        private string _value;
        private string _viewClass;
        private string _viewLabel;
        private string _viewModelClass;
        private string _viewName;
        private ViewType _viewType;
        private List<Conditional> _visibleWhen;
        private string _path;
        private DisplayHintType _displayHint;

        /// <summary>
        /// Lists, parameter bags, load actions, the id, host script, behaviors and culture
        /// templates start out non-null, so callers can add to them at once. Single actions,
        /// styles, permissions, the header, the menu, the position and the settings start out null.
        /// </summary>
        public Control()
        {
            Id = new ControlId();
            Controls = new List<Control>();
            SelectActions = new List<SelectAction>();
            Actions = new List<Action>();
            PreActions = new List<Action>();
            Events = new List<Event>();
            EnabledWhen = new List<Conditional>();
            LoadActions = new LoadActions();
            VisibleWhen = new List<Conditional>();
            Validations = new List<Validation>();
            Parameters = new ParameterCollection();
            HostScript = new ScriptSettings();
            HostHooks = new List<HostHook>();
            DataSourceFields = new List<DataSourceField>();
            // The behavior collection is built from the given name string. The copy constructor
            // builds it from a property collection instead.
            Behaviors = new BehaviorCollection("Control.Behaviors");
            CultureTemplates = new List<CultureTemplate>();
        }

        /// <summary>
        /// Copy Constructor. This creates a new Control with data values copied
        /// from the parameter Control.
        /// </summary>
        /// <param name="control">The control to copy.</param>
        public Control( Control control )
        {
            // Strings, enums and numbers are copied by assignment. Strings are immutable, and the
            // rest are value types, so the copy shares nothing that can change under it.
            AddText = control.AddText;
            AlternateRowColor = control.AlternateRowColor;
            AutoSave = control.AutoSave;
            BaseUrl = control.BaseUrl;
            Behavior = control.Behavior;
            Cardinality = control.Cardinality;
            CustomDisplayLabel = control.CustomDisplayLabel;
            CustomReturnAttribute = control.CustomReturnAttribute;
            DataSource = control.DataSource;
            DataSourceField = control.DataSourceField;
            DataSourceSortField = control.DataSourceSortField;
            DataTag = control.DataTag;
            DataViewName = control.DataViewName;
            DomainKey = control.DomainKey;
            DomainShareId = control.DomainShareId;
            DomainPartitionId = control.DomainPartitionId;
            
            EntityDef = control.EntityDef;
            ExportDataSourceName = control.ExportDataSourceName;
            
            FieldType = control.FieldType;
            FileType = control.FileType;
            FilterControlName = control.FilterControlName;
            FilterInvalidAttribute = control.FilterInvalidAttribute;
            Format = control.Format;
            GroupByControlName = control.GroupByControlName;
            HeaderLabel = control.HeaderLabel;
            HideHeader = control.HideHeader;
            HoverText = control.HoverText;
            Image = control.Image;
            ImageSourceUri = control.ImageSourceUri;
            IsActionable = control.IsActionable;
            IsCollapsed = control.IsCollapsed;
            IsCollapsible = control.IsCollapsible;
            IsDefault = control.IsDefault;
            IsDraggable = control.IsDraggable;
            IsEditable = control.IsEditable;
            IsEnabled = control.IsEnabled;
            IsMultiLine = control.IsMultiLine;
            IsRequired = control.IsRequired;
            IsSortable = control.IsSortable;
            IsTabStop = control.IsTabStop;
            IsVisible = control.IsVisible;
            ItemsDataSource = control.ItemsDataSource;
            ItemsDataSourceField = control.ItemsDataSourceField;
            LabelSuffixDataSource = control.LabelSuffixDataSource;
            LabelSuffixDataSourceField = control.LabelSuffixDataSourceField;
            LabelSuffixFormat = control.LabelSuffixFormat;
            LabelWidth = control.LabelWidth;
            Lines = control.Lines;
            LookupDataSource = control.LookupDataSource;
            LookupDataSourceParams = control.LookupDataSourceParams;
            LookupParent = control.LookupParent;
            MaxHeight = control.MaxHeight;
            MaxLength = control.MaxLength;
            MaxDecimalPlaces = control.MaxDecimalPlaces;
            MaxWidth = control.MaxWidth;
            MinHeight = control.MinHeight;
            MinWidth = control.MinWidth;
            Order = control.Order;
            RadioGroupName = control.RadioGroupName;
            Scroll = control.Scroll;
            SearchControlName = control.SearchControlName;
            SelectMode = control.SelectMode;
            ShowGridLines = control.ShowGridLines;
            ShowDataSourceDirtyMessage = control.ShowDataSourceDirtyMessage;
            DataSourceDirtyMessage = control.DataSourceDirtyMessage;
            StretchColumnNumber = control.StretchColumnNumber;
            // This reads the flag already copied onto the new instance, so TabIndex is copied only
            // when the source is a tab stop. In every other case TabIndex stays at its default of
            // 0. Any change to this step must keep the order: IsTabStop has to be assigned first.
            if ( IsTabStop == BooleanType.True )
            {
                TabIndex = control.TabIndex;
            }
            Type = control.Type;
            ValidateUnresolvedAsEmail = control.ValidateUnresolvedAsEmail;
            Value = control.Value;
            ViewClass = control.ViewClass;
            ViewLabel = control.ViewLabel;
            ViewModelClass = control.ViewModelClass;
            ViewName = control.ViewName;
            ViewType = control.ViewType;
            Path = control.Path;
            DisplayHint = control.DisplayHint;
            AutomationId = control.AutomationId;

            // Single nested objects are rebuilt through their own copy constructors only when the
            // source has one. A null on the source stays null on the copy, so edits to the copy
            // never reach the source.
            if ( control.Action != null )
            {
                Action = new Action( control.Action );
            }

            // Each list is always replaced by a new list, even when the source list is null. The
            // copy never shares a list instance with the source, and a null source list becomes an
            // empty list.
            Actions = new List<Action>();
            if ( control.Actions != null )
            {
                foreach ( Action action in control.Actions )
                {
                    Actions.Add( new Action( action ) );
                }
            }

            PreActions = new List<Action>();
            if ( control.PreActions != null )
            {
                foreach ( Action action in control.PreActions )
                {
                    PreActions.Add( new Action( action ) );
                }
            }

            if ( control.CellChangedAction != null )
            {
                CellChangedAction = new Action( control.CellChangedAction );
            }

            // Child controls go through this same constructor, so the whole subtree is copied
            // depth first. The size of the copy grows with the number of controls under this one.
            Controls = new List<Control>();
            if ( control.Controls != null )
            {
                foreach ( Control c in control.Controls )
                {
                    Controls.Add( new Control( c ) );
                }
            }

            if ( control.DoubleClickAction != null )
            {
                DoubleClickAction = new Action( control.DoubleClickAction );
            }

            EnabledWhen = new List<Conditional>();
            if ( control.EnabledWhen != null )
            {
                foreach ( Conditional conditional in control.EnabledWhen )
                {
                    EnabledWhen.Add( new Conditional( conditional ) );
                }
            }

            Events = new List<Event>();
            if ( control.Events != null )
            {
                foreach ( Event e in control.Events )
                {
                    Events.Add( new Event( e ) );
                }
            }

            if ( control.Header != null )
            {
                // The header is itself a Control, so it is copied through the same constructor,
                // along with everything it contains.
                Header = new Control( control.Header );
            }

            if ( control.HeaderStyle != null )
            {
                HeaderStyle = new Style( control.HeaderStyle );
            }

            // Unlike the other nested objects, the id is copied without a null check. The copy
            // always gets its own ControlId.
            Id = new ControlId( control.Id );

            // Load actions fall back to a new empty instance when the source has none. This keeps
            // the non-null state that the default constructor sets up.
            if ( control.LoadActions != null )
            {
                LoadActions = new LoadActions( control.LoadActions );
            }
            else
            {
                LoadActions = new LoadActions();
            }

            if ( control.Menu != null )
            {
                Menu = new Menu( control.Menu );
            }

            if ( control.Permission != null )
            {
                Permission = new Permission( control.Permission );
            }

            if ( control.ViewPermission != null )
            {
                ViewPermission = new Permission( control.ViewPermission );
            }

            if ( control.EditPermission != null )
            {
                EditPermission = new Permission( control.EditPermission );
            }

            if ( control.Position != null )
            {
                Position = new Position( control.Position );
            }

            SelectActions = new List<SelectAction>();
            if ( control.SelectActions != null )
            {
                foreach ( SelectAction selectAction in control.SelectActions )
                {
                    SelectActions.Add( new SelectAction( selectAction ) );
                }
            }

            if ( control.SelectAction != null )
            {
                SelectAction = new Action( control.SelectAction );
            }

            // Settings are abstract with derived types, so the copy is handed to the helper rather
            // than made with a constructor here.
            Settings = ControlSettingsHelper.Copy( control.Settings );

            if ( control.SortAction != null )
            {
                SortAction = new Action( control.SortAction );
            }

            if ( control.Style != null )
            {
                Style = new Style( control.Style );
            }

            Validations = new List<Validation>();
            if ( control.Validations != null )
            {
                foreach ( Validation validation in control.Validations )
                {
                    Validations.Add( new Validation( validation ) );
                }
            }

            VisibleWhen = new List<Conditional>();
            if ( control.VisibleWhen != null )
            {
                foreach ( Conditional conditional in control.VisibleWhen )
                {
                    VisibleWhen.Add( new Conditional( conditional ) );
                }
            }

            // The three parameter bags are always non-null on the copy. A null bag on the source
            // becomes an empty collection.
            DataSourceParameters = control.DataSourceParameters != null ?
                new ParameterCollection( control.DataSourceParameters ) : new ParameterCollection();
            ItemsDataSourceParameters = control.ItemsDataSourceParameters != null ?
                new ParameterCollection( control.ItemsDataSourceParameters ) : new ParameterCollection();
            Parameters = control.Parameters != null ? new ParameterCollection( control.Parameters ) : new ParameterCollection();
            // Unlike the default constructor, this leaves HostScript null when the source has
            // none.
            if ( control.HostScript != null )
            {
                HostScript = new ScriptSettings( control.HostScript );
            }

            HostHooks = new List<HostHook>();
            if ( control.HostHooks != null )
            {
                foreach ( HostHook hook in control.HostHooks )
                {
                    HostHooks.Add( new HostHook( hook ) );
                }
            }

            DataSourceFields = new List<DataSourceField>();
            if ( control.DataSourceFields != null )
            {
                foreach ( DataSourceField dataSourceField in control.DataSourceFields )
                {
                    DataSourceFields.Add( new DataSourceField( dataSourceField ) );
                }
            }

            // Behaviors are rebuilt from a new property collection made from the source
            // properties. When the source has no behaviors, the copy's Behaviors stays null.
            if ( control.Behaviors != null )
            {
                Behaviors = new BehaviorCollection( new alnevan.galnelio.property.PropertyCollection( control.Behaviors.Properties ) );
            }

            CultureTemplates = new List<CultureTemplate>();
            // Each culture template is rebuilt from its code and its controls. This code does not
            // show whether the controls inside are copied again or shared with the source.
            foreach ( var culture in control.CultureTemplates )
            {
                CultureTemplates.Add( new CultureTemplate( culture.Code, culture.Controls ) );
            }
        }

        /// <summary>The set of behaviors for this control.</summary>
        public BehaviorCollection Behaviors { set; get; }

        /// <summary>Checks if a given <see cref="DisplayHintType"/> is enabled.</summary>
        /// <param name="hint">The <see cref="DisplayHintType"/> to check.</param>
        /// <returns>True if the <see cref="DisplayHintType"/> hint is set, false otherwise.</returns>
        public bool CheckDisplayHint( DisplayHintType hint )
        {
            // DisplayHint is treated as a set of bit flags, and this returns true only when every
            // bit of the hint is set. For example, with DisplayHint 6 (binary 110), hint 2 gives
            // true and hint 3 gives false. A hint of 0 always gives true.
            return ( DisplayHint & hint ) == hint;
        }

        /// <summary>Action to execute when the control is actioned.</summary>
        public Action Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>Actions to execute when the control is actioned.</summary>
        public List<Action> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        /// <summary>
        /// A string to be used by test automation framework to uniquely address this control VM
        /// across view templates. The platform shall ensure control uniqueness across all view
        /// templates.
        /// </summary>
        public string AutomationId
        {
            get { return _automationId; }
            set { _automationId = value; }
        }

        /// <summary>Actions to execute when the control is actioned.</summary>
        public List<Action> PreActions
        {
            get { return _preActions; }
            set { _preActions = value; }
        }

        /// <summary>Tooltip hover text to use for the Add button.</summary>
        public string AddText
        {
            get { return _addText; }
            set { _addText = value; }
        }

        /// <summary>For grids only: The color to use for alternating rows.</summary>
        public string AlternateRowColor
        {
            get { return _alternateRowColor; }
            set { _alternateRowColor = value; }
        }

        /// <summary>Collection of culture templates for this control.</summary>
        public List<CultureTemplate> CultureTemplates { get; set; }

        /// <summary>Specifies whether a field should automatically commit values.</summary>
        public BooleanType AutoSave
        {
            get { return _autoSave; }
            set { _autoSave = value; }
        }

        /// <summary>Deprecated.</summary>
        public string BaseUrl
        {
            get { return _baseUrl; }
            set { _baseUrl = value; }
        }

        /// <summary>Behaviors applied to the control.</summary>
        public string Behavior
        {
            get { return _behavior; }
            set { _behavior = value; }
        }

        /// <summary>Cardinality of the control for entities.</summary>
        public Cardinality Cardinality
        {
            get { return _cardinality; }
            set { _cardinality = value; }
        }

        /// <summary>
        /// The action to execute when the value in a data bound table cell
        /// or tree cell is changed.
        /// </summary>
        public Action CellChangedAction
        {
            get { return _cellChangedAction; }
            set { _cellChangedAction = value; }
        }

        /// <summary>Controls that belong to a container.</summary>
        public List<Control> Controls
        {
            get { return _controls; }
            set { _controls = value; }
        }

        /// <summary>
        /// The tag in the source data used for the left column of a column
        /// chooser.
        /// </summary>
        public string DataTag
        {
            get { return _dataTag; }
            set { _dataTag = value; }
        }

        /// <summary>The label to display for a control action.</summary>
        public string CustomDisplayLabel
        {
            get { return _customDisplayLabel; }
            set { _customDisplayLabel = value; }
        }

        /// <summary>The name of the client action to return.</summary>
        public string CustomReturnAttribute
        {
            get { return _customReturnAttribute; }
            set { _customReturnAttribute = value; }
        }

        /// <summary>
        /// The name of the data source fields used for the left column of a column
        /// chooser.
        /// </summary>
        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>The tag or path used for table rows.</summary>
        public string DataSourceField
        {
            get { return _dataSourceField; }
            set { _dataSourceField = value; }
        }

        /// <summary>Fields to use for fixed columns in tables and tree grids.</summary>
        public List<DataSourceField> DataSourceFields
        {
            get { return _dataSourceFields; }
            set { _dataSourceFields = value; }
        }

        /// <summary>
        /// The name of the data source fields to use for sorting the left column of a column
        /// chooser.
        /// </summary>
        public string DataSourceSortField
        {
            get { return _dataSourceSortField; }
            set { _dataSourceSortField = value; }
        }

        /// <summary>
        /// Name/value pairs to pass to the data source for combo boxes,
        /// radio buttons and option selectors.
        ///
        /// NOTE: Be sure to uncheck the Debug Enabled option in Studio when using
        /// View Parameters.
        /// </summary>
        public ParameterCollection DataSourceParameters
        {
            get { return _dataSourceParameters; }
            set { _dataSourceParameters = value; }
        }

        /// <summary>The view to use for the pop-up for control events and actions.</summary>
        public string DataViewName
        {
            get { return _dataViewName; }
            set { _dataViewName = value; }
        }

        /// <summary>Deprecated.</summary>
        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        /// <summary>Deprecated</summary>
        public string DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }

        /// <summary>Deprecated</summary>
        public string DomainPartitionId
        {
            get { return _domainPartitionId; }
            set { _domainPartitionId = value; }
        }

        /// <summary>For data bound tables and tree grids only.</summary>
        public Action DoubleClickAction
        {
            get { return _doubleClickAction; }
            set { _doubleClickAction = value; }
        }

        /// <summary>
        /// List of conditions that must all be met in order for the control to be enabled.
        /// </summary>
        public List<Conditional> EnabledWhen
        {
            get { return _enabledWhen; }
            set { _enabledWhen = value; }
        }

        /// <summary>
        /// The entity for the control's data. Either enumerated or a virtual entity.
        /// </summary>
        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        /// <summary>Events that the control responds to.</summary>
        public List<Event> Events
        {
            get { return _events; }
            set { _events = value; }
        }

        /// <summary>Deprecated.</summary>
        public string ExportDataSourceName
        {
            get { return _exportDataSourceName; }
            set { _exportDataSourceName = value; }
        }

        /// <summary>Deprecated.</summary>
        public FieldControlType FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        /// <summary>Deprecated.</summary>
        public string FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        /// <summary>Deprecated.</summary>
        public string FilterControlName
        {
            get { return _filterControlName; }
            set { _filterControlName = value; }
        }

        /// <summary>Deprecated.</summary>
        public string FilterInvalidAttribute
        {
            get { return _filterInvalidAttribute; }
            set { _filterInvalidAttribute = value; }
        }

        /// <summary>For date controls: Format, eg, mm/dd/yyyy</summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>For scheduler control, the name of the control to group by.</summary>
        public string GroupByControlName
        {
            get { return _groupByControlName; }
            set { _groupByControlName = value; }
        }

        /// <summary>
        /// The Control specification for containers that have a header, such
        /// as multicontainers.
        /// </summary>
        public Control Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>The value to show in the header of a container.</summary>
        public string HeaderLabel
        {
            get { return _headerLabel; }
            set { _headerLabel = value; }
        }

        /// <summary>Style values for the header.</summary>
        public Style HeaderStyle
        {
            get { return _headerStyle; }
            set { _headerStyle = value; }
        }
        public BooleanType HideHeader
        {
            get { return _hideHeader; }
            set { _hideHeader = value; }
        }

        /// <summary>Deprecated</summary>
        public ScriptSettings HostScript
        {
            get { return _hostScript; }
            set { _hostScript = value; }
        }

        /// <summary>Deprecated.</summary>
        public List<HostHook> HostHooks
        {
            get { return _hostHooks; }
            set { _hostHooks = value; }
        }

        /// <summary>Deprecated.</summary>
        public string HoverText
        {
            get { return _hoverText; }
            set { _hoverText = value; }
        }

        /// <summary>The label and name for the control</summary>
        public ControlId Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>For calendar controls only. Image to float before the control.</summary>
        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>Deprecated.</summary>
        public string ImageSourceUri
        {
            get { return _imageSourceUri; }
            set { _imageSourceUri = value; }
        }

        /// <summary>Deprecated.</summary>
        public BooleanType IsActionable
        {
            get { return _isActionable; }
            set { _isActionable = value; }
        }

        /// <summary>For collapsible map control only. Indicates whether the widget will be collapsed when first rendered.</summary>
        public BooleanType IsCollapsed
        {
            get { return _isCollapsed; }
            set { _isCollapsed = value; }
        }

        /// <summary>Does the map control support collapsing. Tree grids only.</summary>
        public BooleanType IsCollapsible
        {
            get { return _isCollapsible; }
            set { _isCollapsible = value; }
        }

        /// <summary>Deprecated.</summary>
        public BooleanType IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        /// <summary>Specifies whether the control is draggable. Table grids only.</summary>
        public BooleanType IsDraggable
        {
            get { return _isDraggable; }
            set { _isDraggable = value; }
        }

        /// <summary>Deprecated.</summary>
        public BooleanType IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        /// <summary>Specifies whether a control is enabled when first rendered.</summary>
        public BooleanType IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>Deprecated.</summary>
        public BooleanType IsMultiLine
        {
            get { return _isMultiLine; }
            set { _isMultiLine = value; }
        }

        /// <summary>Specifies whether a field is required.</summary>
        public BooleanType IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        /// <summary>Deprecated</summary>
        public BooleanType IsSortable
        {
            get { return _isSortable; }
            set { _isSortable = value; }
        }

        /// <summary>Specifies whether the control is enabled to receive focus when tabbing through controls in a tab order.</summary>
        public BooleanType IsTabStop
        {
            get { return _isTabStop; }
            set { _isTabStop = value; }
        }

        /// <summary>Specifies whether the control is visible when first rendered.</summary>
        public BooleanType IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        /// <summary>For combo boxes and radio buttons, the name of the control they depend on.</summary>
        public string ItemsDataSource
        {
            get { return _itemsDataSource; }
            set { _itemsDataSource = value; }
        }

        /// <summary>For combo boxes and radio buttons, the name of the control they depend on.</summary>
        public string ItemsDataSourceField
        {
            get { return _itemsDataSourceField; }
            set { _itemsDataSourceField = value; }
        }

        /// <summary>
        /// Name/value pairs to pass to the items data source for combo boxes
        /// and radio buttons.
        ///
        /// NOTE: Be sure to uncheck the Debug Enabled option in Studio when using
        /// View Parameters. 
        /// </summary>
        public ParameterCollection ItemsDataSourceParameters
        {
            get { return _itemsDataSourceParameters; }
            set { _itemsDataSourceParameters = value; }
        }

        /// <summary>The name of the tag used to bind a data source to a label.</summary>
        public string LabelSuffixDataSource
        {
            get { return _labelSuffixDataSource; }
            set { _labelSuffixDataSource = value; }
        }

        /// <summary>The data source to use in a pop-up window.</summary>
        public string LabelSuffixDataSourceField
        {
            get { return _labelSuffixDataSourceField; }
            set { _labelSuffixDataSourceField = value; }
        }

        /// <summary>
        /// The format for a field label, eg %v, where %v is the string to insert
        /// from the data source.
        /// </summary>
        public string LabelSuffixFormat
        {
            get { return _labelSuffixFormat; }
            set { _labelSuffixFormat = value; }
        }

        /// <summary>Deprecated</summary>
        public double LabelWidth
        {
            get { return _labelWidth; }
            set { _labelWidth = value; }
        }

        /// <summary>Number of lines for multiline text controls.</summary>
        public long Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        /// <summary>Events to execute when controls are loaded.</summary>
        public LoadActions LoadActions
        {
            get { return _loadActions; }
            set { _loadActions = value; }
        }

        /// <summary>The data source for a pop-up window.</summary>
        public string LookupDataSource
        {
            get { return _lookupDataSource; }
            set { _lookupDataSource = value; }
        }

        /// <summary>Deprecated.</summary>
        public string LookupParent
        {
            get { return _lookupParent; }
            set { _lookupParent = value; }
        }

        /// <summary>Deprecated.</summary>
        public string LookupDataSourceParams
        {
            get { return _lookupDataSourceParams; }
            set { _lookupDataSourceParams = value; }
        }

        /// <summary>
        /// Used in grid control rendering.
        /// The maximum height for the control. By default, controls in grids
        /// can be stretched to fill the available space in the grid. Specifying
        /// a value for this option prevents the control from being stretched
        /// beyond a specific height.
        /// </summary>
        public long MaxHeight
        {
            get { return _maxHeight; }
            set { _maxHeight = value; }
        }

        /// <summary>Deprecated.</summary>
        public long MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }

        /// <summary>
        /// For number controls only.
        /// The number of decimal places allowed.
        /// </summary>
        public int MaxDecimalPlaces
        {
            get { return _maxDecimalPlaces; }
            set { _maxDecimalPlaces = value; }
        }

        /// <summary>
        /// Used in grid control rendering.
        /// The maximum width for the control. By default, controls in grids
        /// can be stretched to fill the available space in the grid. Specifying
        /// a value for this option prevents the control from being stretched
        /// beyond a specific width.
        /// </summary>
        public long MaxWidth
        {
            get { return _maxWidth; }
            set { _maxWidth = value; }
        }

        /// <summary>Specifies that the control has a menu.</summary>
        public Menu Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }

        /// <summary>
        /// Used in grid control rendering.
        /// The minimum height that the control can be. This is typically
        /// used to prevent controls from being squeezed too small. If this
        /// value is not set, the minimum height will be 0 and the control
        /// could potentially be squeezed out of view when there are too many
        /// controls in the table row.
        /// </summary>
        public long MinHeight
        {
            get { return _minHeight; }
            set { _minHeight = value; }
        }

        /// <summary>
        /// Used in grid control rendering.
        /// The minimum width that the control can be. This is typically
        /// used to prevent controls from being squeezed too small. If this
        /// value is not set, the minimum width will be 0 and the control
        /// could potentially be squeezed out of view when there are too many
        /// controls in the table row.
        /// </summary>
        public long MinWidth
        {
            get { return _minWidth; }
            set { _minWidth = value; }
        }

        /// <summary>
        /// This is a plain ordering number, copied as is by the copy constructor. Nothing in this
        /// class checks its range or whether it is unique.
        /// </summary>
        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>Property bag for arbitrary key/value pairs.</summary>
        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>The permission set for the control.</summary>
        public Permission Permission
        {
            get { return _permission; }
            set { _permission = value; }
        }

        /// <summary>The view permission set for the control.</summary>
        public Permission ViewPermission
        {
            get { return _viewPermission; }
            set { _viewPermission = value; }
        }

        /// <summary>The edit permission set for the control.</summary>
        public Permission EditPermission
        {
            get { return _editPermission; }
            set { _editPermission = value; }
        }

        /// <summary>Specifies the row and column number for the control in a grid.</summary>
        public Position Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>For radio button controls. All must have the same name.</summary>
        public string RadioGroupName
        {
            get { return _radioGroupName; }
            set { _radioGroupName = value; }
        }

        /// <summary>Whether to apply scroll bars to the control if needed.</summary>
        public ScrollType Scroll
        {
            get { return _scroll; }
            set { _scroll = value; }
        }

        /// <summary>For virtual data entity lookups.</summary>
        public string SearchControlName
        {
            get { return _searchControlName; }
            set { _searchControlName = value; }
        }

        /// <summary>Action to execute when a control is selected.</summary>
        public Action SelectAction
        {
            get { return _selectAction; }
            set { _selectAction = value; }
        }

        /// <summary>Actions to execute when a control is selected.</summary>
        public List<SelectAction> SelectActions
        {
            get { return _selectActions; }
            set { _selectActions = value; }
        }

        /// <summary>
        /// For grid controls and embeddded webs, specifies how multiple
        /// selections are handled, eg, single vs. multiple.
        /// </summary>
        public string SelectMode
        {
            get { return _selectMode; }
            set { _selectMode = value; }
        }

        /// <summary>Options for control behavior, keyed by prefix.</summary>
        public ControlSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>For grids only. Whether to show grid lines.</summary>
        public BooleanType ShowGridLines
        {
            get { return _showGridLines; }
            set { _showGridLines = value; }
        }

        /// <summary>The message to return when the data source has unsaved changes. Tree grids only.</summary>
        public string DataSourceDirtyMessage
        {
            get { return _dataSourceDirtyMessage; }
            set { _dataSourceDirtyMessage = value; }
        }

        /// <summary>Whether to ask if unsaved changes can be reverted if the data source becomes dirty. Tree grids only.</summary>
        public BooleanType ShowDataSourceDirtyMessage
        {
            get { return _showDataSourceDirtyMessage; }
            set { _showDataSourceDirtyMessage = value; }
        }

        /// <summary>The action to execute when a column sort is requested.</summary>
        public Action SortAction
        {
            get { return _sortAction; }
            set { _sortAction = value; }
        }

        /// <summary>For grids only: The column number to stretch.</summary>
        public long StretchColumnNumber
        {
            get { return _stretchColumnNumber; }
            set { _stretchColumnNumber = value; }
        }

        /// <summary>Style values for the control.</summary>
        public Style Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Order number for the control. This is used to determine the taborder for tabstop controls.
        /// </summary>
        public int TabIndex
        {
            get { return _tabIndex; }
            set { _tabIndex = value; }
        }

        /// <summary>
        /// The type context for the control, eg, string, cardinality, reference
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>Deprecated.</summary>
        public BooleanType ValidateUnresolvedAsEmail
        {
            get { return _validateUnresolvedAsEmail; }
            set { _validateUnresolvedAsEmail = value; }
        }

        /// <summary>Validations to perform on the value of the control.</summary>
        public List<Validation> Validations
        {
            get { return _validations; }
            set { _validations = value; }
        }

        /// <summary>The value of a control.</summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>Deprecated.</summary>
        public string ViewClass
        {
            get { return _viewClass; }
            set { _viewClass = value; }
        }

        /// <summary>Deprecated.</summary>
        public string ViewLabel
        {
            get { return _viewLabel; }
            set { _viewLabel = value; }
        }

        /// <summary>Deprecated.</summary>
        public string ViewModelClass
        {
            get { return _viewModelClass; }
            set { _viewModelClass = value; }
        }

        /// <summary>The view to use for a webview or form or to show in a pop-up window.</summary>
        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }

        /// <summary>The type of control for the web.</summary>
        public ViewType ViewType
        {
            get { return _viewType; }
            set { _viewType = value; }
        }

        /// <summary>List of conditions that must all be met in order for the control to be visible.</summary>
        public List<Conditional> VisibleWhen
        {
            get { return _visibleWhen; }
            set { _visibleWhen = value; }
        }

        /// <summary>
        /// The path in the data source to use for this control.
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Hints for controling how to display data.
        /// </summary>
        public DisplayHintType DisplayHint
        {
            get { return _displayHint; }
            set { _displayHint = value; }
        }
    }
}
