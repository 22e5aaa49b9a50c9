/*
 * Const attribute names for controls and their configuration, kept in one static class so every
 * use shares a spelling. Names run mostly in alphabetical order, with a few out of place and two
 * after the run. Each value matches its field name except ViewModelClass. Because the fields are
 * const, each referencing assembly holds its own copy of the strings, so a changed value needs
 * those assemblies rebuilt, and text already stored under the old value no longer matches.
 */
using System;

namespace alnevan.galnelio.ui {

	/// <summary>
	/// Static class that contains the attribute names for controls.
	/// </summary>
	public static class ControlAttribute {
		public const String AbsoluteX = "AbsoluteX";
		public const String AbsoluteY = "AbsoluteY";
		/// <summary>
		/// Action names the action itself. ActionOperation, ActionParameters, ActionScope,
		/// ActionTarget and ActionTargetType describe it, and Actions is the plural.
		/// </summary>
		public const String Action = "Action";
		public const String Actions = "Actions";
		public const String ActionOperation = "ActionOperation";
		public const String ActionParameters = "ActionParameters";
        /// <summary>
        /// One of four names ending in SectionIsEnabled. The others are ListSectionIsEnabled,
        /// OpenItemSectionIsEnabled and ResourceSectionIsEnabled.
        /// </summary>
        public const String ActionSectionIsEnabled = "ActionSectionIsEnabled";
        public const String ActionScope = "ActionScope";
        public const String ActionTargetType = "ActionTargetType";
        public const String ActionTarget = "ActionTarget";
		public const String AddText = "AddText";
		public const String AlignmentHorizontal = "AlignmentHorizontal";
		public const String AlignmentVertical = "AlignmentVertical";
        public const String AlternateRowColor = "AlternateRowColor";
        /// <summary>
        /// AppConfiguration and AppConfigurations are a single and plural pair, the same shape as
        /// Control and Controls, Event and Events, Region and Regions, and Style and Styles.
        /// </summary>
        public const String AppConfiguration = "AppConfiguration";
        public const String AppConfigurations = "AppConfigurations";
        public const String AppName = "AppName";
        public const String Attribute = "Attribute";
		public const String Auto = "Auto";
		public const String AutoSize = "AutoSize";
		public const String AutoSave = "AutoSave";
		public const String BaseUrl = "BaseUrl";
		public const String Behavior = "Behavior";
		public const String Border = "Border";
		public const String Caption = "Caption";
		/// <summary>
		/// CellChangedAction with its Parameters and Scope names follows the same three-part
		/// pattern as SelectAction further down: the action, its parameters and its scope.
		/// </summary>
		public const String CellChangedAction = "CellChangedAction";
        public const String CellChangedActionParameters = "CellChangedActionParameters";
        public const String CellChangedActionScope = "CellChangedActionScope";
		/// <summary>
		/// Background and foreground colours come first, then Column, ColumnSpan and ColumnType.
		/// Row and RowSpan appear later.
		/// </summary>
		public const String ColorBackground = "ColorBackground";
		public const String ColorForeground = "ColorForeground";
		public const String Column = "Column";
		public const String ColumnSpan = "ColumnSpan";
		public const String ColumnType = "ColumnType";
		public const String ConfigurationEnabled = "ConfigurationEnabled";
		public const String Confirmation = "Confirmation";
        public const String ContextMenu = "ContextMenu";
        public const String Control = "Control";
        public const String ControlConfigurations = "ControlConfigurations";
        public const String ControlName = "ControlName";
        /// <summary>
        /// ControlPermission and ControlPermissions sit beside HasPermission and Permission further
        /// down.
        /// </summary>
        public const String ControlPermission = "ControlPermission";
        public const String ControlPermissions = "ControlPermissions";
        public const String Controls = "Controls";
        /// <summary>
        /// Order here is not strictly alphabetical, so scan the whole class before adding a name,
        /// since two fields holding the same text compile without complaint.
        /// </summary>
        public const String DataTag = "DataTag";
        public const String CSIExplorerSection = "CSIExplorerSection";
        public const String CustomDisplayLabel = "CustomDisplayLabel";
        public const String CustomReturnAttribute = "CustomReturnAttribute";
        /// <summary>
        /// Four DataSource names cover the source, a field of it, its name and its parameters.
        /// ExportDataSource, LookupDataSource and LabelSuffixDataSource are separate strings.
        /// </summary>
        public const String DataSource = "DataSource";
        public const String DataSourceField = "DataSourceField";
        public const String DataSourceName = "DataSourceName";
        public const String DataSourceParameters = "DataSourceParameters";
		public const String DataView = "DataView";
		public const String DataViewSelector = "DataViewSelector";
        public const String Description = "Description";
        public const String DefaultCollapsed = "DefaultCollapsed";
        public const String DefaultView = "DefaultView";
        public const String Details = "Details";
        /// <summary>
        /// DoubleClickAction is one of several names ending in Action, with CellChangedAction,
        /// RefreshAction, SelectAction, SortAction, SourceAction and TargetAction.
        /// </summary>
        public const String DoubleClickAction = "DoubleClickAction";
        public const String Enabled = "Enabled";
        public const String EntityDef = "EntityDef";
        public const String Event = "Event";
        public const String Events = "Events";
        public const String ExportDataSource = "ExportDataSource";
        public const String FieldType = "FieldType";
        public const String FileType = "FileType";
        public const String FilterControlName = "FilterControlName";
        /// <summary>
        /// FolderExplorerSection joins CSIExplorerSection and PartitionExplorer as explorer names,
        /// and only two of the three end in Section.
        /// </summary>
        public const String FolderExplorerSection = "FolderExplorerSection";
        /// <summary>
        /// Font names: bold and italic, face name and size.
        /// </summary>
        public const String FontIsBold = "FontIsBold";
        public const String FontIsItalic = "FontIsItalic";
        public const String FontName = "FontName";
		public const String FontSize = "FontSize";
		public const String Format = "Format";
        public const String GroupByControl = "GroupByControl";
		public const String GroupName = "GroupName";
        public const String HasPermission = "HasPermission";
        public const String Header = "Header";
        public const String HeaderLabel = "HeaderLabel";
        public const String HeaderStyle = "HeaderStyle";
        public const String Height = "Height";
		public const String HideHeader = "HideHeader";
		public const String HoverText = "HoverText";
		public const String Id = "Id";
		public const String Image = "Image";
		public const String ImageSourceUri = "ImageSourceUri";
		/// <summary>
		/// Names prefixed Is. The plain Enabled and Visible names elsewhere are different strings
		/// from IsEnabled and IsVisible.
		/// </summary>
		public const String IsAnchorable = "IsAnchorable";
		public const String IsCloseable = "IsCloseable";
		public const String IsCollapsable = "IsCollapsable";
		public const String IsCollapsed = "IsCollapsed";
		public const String IsDefault = "IsDefault";
		public const String IsDraggable = "IsDraggable";
		public const String IsEditable = "IsEditable";
		public const String IsEnabled = "IsEnabled";
		public const String IsExpandable = "IsExpandable";
		public const String IsMovable = "IsMovable";
		public const String IsRequired = "IsRequired";
		public const String IsResizable = "IsResizable";
        public const String IsSingleEntity = "IsSingleEntity";
		public const String IsVisible = "IsVisible";
		public const String IsWindow = "IsWindow";
		public const String Key = "Key";
		public const String Label = "Label";
        /// <summary>
        /// LabelSuffix names come in three: data source, field and format.
        /// </summary>
        public const String LabelSuffixDataSource = "LabelSuffixDataSource";
        public const String LabelSuffixDataSourceField = "LabelSuffixDataSourceField";
        public const String LabelSuffixFormat = "LabelSuffixFormat";
		public const String LabelWidth = "LabelWidth";
		public const String Link = "Link";
        public const String ListSectionIsEnabled = "ListSectionIsEnabled";
        public const String ListContext = "ListContext";
		/// <summary>
		/// Lookup names: data source, its parameters, and a list id.
		/// </summary>
		public const String LookupDataSource = "LookupDataSource";
		public const String LookupDataSourceParams = "LookupDataSourceParams";
		public const String LookupListId = "LookupListId";
		/// <summary>
		/// Margin, plus one name per side.
		/// </summary>
		public const String Margin = "Margin";
		public const String MarginBottom = "MarginBottom";
		public const String MarginLeft = "MarginLeft";
		public const String MarginRight = "MarginRight";
		public const String MarginTop = "MarginTop";
		public const String MaxLength = "MaxLength";
		public const String MaxWidth = "MaxWidth";
        /// <summary>
        /// Menu, MenuItem, and single and plural MenuItemSection names. ContextMenu is a separate
        /// name above.
        /// </summary>
        public const String Menu = "Menu";
		public const String MenuItem = "MenuItem";
		public const String MenuItemSection = "MenuItemSection";
		public const String MenuItemSections = "MenuItemSections";
		/// <summary>
		/// The field is ViewModelClass but the text is ModelClass, the one name here whose value
		/// differs from its field name, so stored configuration holds ModelClass.
		/// </summary>
		public const String ViewModelClass = "ModelClass";
		public const String Name = "Name";
        public const String None = "None";
		public const String Order = "Order";
		public const String OpenItemSectionIsEnabled = "OpenItemSectionIsEnabled";
        public const String Operation = "Operation";
        public const String Parameters = "Parameters";
        public const String ParentAppName = "ParentAppName";
        public const String PartitionExplorer = "PartitionExplorer";
        public const String Permission = "Permission";
        public const String Ref = "Ref";
        public const String RefreshAction = "RefreshAction";
        public const String Region = "Region";
        public const String Regions = "Regions";
        public const String ResourceSectionIsEnabled = "ResourceSectionIsEnabled";
        public const String RadioGroupName = "RadioGroupName";
        public const String Row = "Row";
        public const String RowSpan = "RowSpan";
        public const String Scroll = "Scroll";
    	/// <summary>
    	/// Scope on its own is a different string from ActionScope, CellChangedActionScope and
    	/// SelectActionScope.
    	/// </summary>
    	public const String Scope = "Scope";
        public const String SearchControl = "SearchControl";
        public const String SelectAction = "SelectAction";
        public const String SelectActionParameters = "SelectActionParameters";
        public const String SelectActionScope = "SelectActionScope";
        public const String SelectMode = "SelectMode";
        /// <summary>
        /// Show-prefixed names. The two title names differ only by Item.
        /// </summary>
        public const String ShowGridLines = "ShowGridLines";
        public const String ShowCurrentListInTitle = "ShowCurrentListInTitle";
        public const String ShowCurrentListItemInTitle = "ShowCurrentListItemInTitle";
        public const String SortAction = "SortAction";
		public const String SourceAction = "SourceAction";
        public const String Style = "Style";
        public const String Styles = "Styles";
        public const String Target = "Target";
        /// <summary>
        /// TargetControlType, TargetAction and TargetType are different strings from ActionTarget
        /// and ActionTargetType above.
        /// </summary>
        public const String TargetControlType = "TargetControlType";
        public const String TargetAction = "TargetAction";
        public const String TargetType = "TargetType";
        public const String Type = "Type";
        public const String ValidateUnresolvedAsEmail = "ValidateUnresolvedAsEmail";
        public const String Value = "Value";
        public const String View = "View";
        /// <summary>
        /// ValueIsEmpty and ValueIsNull are separate names, so empty and null are named apart.
        /// </summary>
        public const String ValueIsEmpty = "ValueIsEmpty";
        public const String ValueIsNull = "ValueIsNull";
        /// <summary>
        /// View names: class, label, name and type. View, DefaultView, DataView and
        /// DataViewSelector sit elsewhere.
        /// </summary>
        public const String ViewClass = "ViewClass";
        public const String ViewLabel = "ViewLabel";
        public const String ViewName = "ViewName";
        public const String ViewType = "ViewType";
		public const String Visible = "Visible";
		public const String VisibleWhen = "VisibleWhen";
		public const String Width = "Width";
        public const String Workspace = "Workspace";
        public const String WorkspaceConfiguration = "WorkspaceConfiguration";

        /// <summary>
        /// StretchColumnNumber and Lines stand after the alphabetical run, and any order of const
        /// fields compiles the same.
        /// </summary>
        public const String StretchColumnNumber = "StretchColumnNumber";
		public const String Lines = "Lines";
	}
}
