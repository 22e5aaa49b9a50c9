namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Names of control kinds used as markup values. Each value equals its member name, so renaming
    /// a member without keeping the string changes what existing markup matches.
    /// </summary>
    public static class ControlType
    {
        /// <summary>
        /// Invokes a user defined action in preparation of navigation.
        /// </summary>
        public const string Action = "Action";

        /// <summary>
        /// Command bar
        /// </summary>
        public const string ActionBar = "ActionBar";

        /// <summary>
        /// Wrapper for excel style fly out for an action bar inside of Datagrid 
        /// </summary>
        public const string ActionFlyout = "ActionFlyout";

        /// <summary>
        /// Rreferences a action list of commands
        /// </summary>
        public const string ActionList = "ActionList";

        /// <summary>
        /// Distinct from AnchorSection; the two strings name separate control kinds and are not
        /// interchangeable.
        /// </summary>
        public const string AnchorPanel = "AnchorPanel";

        /// <summary>
        /// A section that supports anchor relationships among controls.
        /// </summary>
        public const string AnchorSection = "AnchorSection";

        /// <summary>
        /// AutoComplete control, a textbox that provides suggestions based on text input, with fallback on other 
        /// </summary>
        public const string AutoCompleteBox = "AutoCompleteBox";

        /// <summary>
        /// Shares its text with ControlXml.Border, so the same word can name a control kind or an
        /// element.
        /// </summary>
        public const string Border = "Border";

        /// <summary>
        /// Calculation categories summary control
        /// </summary>
        public const string CalculationSummary = "CalculationSummary";

        /// <summary>
        /// Control with a culture-specific template.
        /// </summary>
        public const string CulturedControl = "CulturedControl";

        /// <summary>
        /// Comments control
        /// </summary>
        public const string Comments = "Comments";

        /// <summary>
        /// Data view.
        /// </summary>
        public const string DataView = "DataView";

        /// <summary>
        ///  DataView selector control.
        /// </summary>
        public const string DataViewSelector = "DataViewSelector";

        /// <summary>
        /// Control for viewing data in a tabular format.
        /// </summary>
        public const string DataGrid = "DataGrid";

        /// <summary>
        /// Control for viewing data in a databound list.
        /// </summary>
        public const string DataList = "DataList";

        /// <summary>
        /// Embedded spreadsheet control for editing tabular data in a spreadsheet-like format.
        /// </summary>
        public const string DataSheet = "DataSheet";

        /// <summary>
        /// Export Control
        /// </summary>
        public const string Export = "Export";

        /// <summary>
        /// FeatureView control
        /// </summary>
        public const string FeatureView = "FeatureView";

        /// <summary>
        /// FeatureView feature
        /// </summary>
        public const string Feature = "Feature";

        /// <summary>
        /// Also the text of ControlType.Field only; field kinds themselves are listed in
        /// FieldControlType.
        /// </summary>
        public const string Field = "Field";

        /// <summary>
        /// Layout supporting rows and columns.
        /// </summary>
        public const string Grid = "Grid";

        /// <summary>
        /// Allows user to resize a grid.
        /// </summary>
        public const string GridSplitter = "GridSplitter";

        /// <summary>
        /// Defines column in a grid layout.
        /// </summary>
        public const string GridColumn = "GridColumn";

        /// <summary>
        /// Defines row in a grid layout.
        /// </summary>
        public const string GridRow = "GridRow";

        /// <summary>
        /// Kept alongside the other control kind names; the string must stay "History" for markup
        /// to match.
        /// </summary>
        public const string History = "History";

        /// <summary>
        /// Image control.
        /// </summary>
        public const string Image = "Image";

        /// <summary>
        /// Line control.
        /// </summary>
        public const string Line = "Line";

        /// <summary>
        /// Contextual menu.
        /// </summary>
        public const string MenuBar = "MenuBar";

        /// <summary>
        /// Provides navigation support for DataViews or DataGrids.
        /// </summary>
        public const string Paging = "Paging";

        /// <summary>
        /// Provides the record count for a given data view.
        /// </summary>
        public const string RecordCount = "RecordCount";

        /// <summary>
        /// Provides the search capability.
        /// </summary>
        public const string Search = "Search";

        /// <summary>
        /// Stamp control
        /// </summary>
        public const string Stamp = "Stamp";

        /// <summary>
        /// Control that supports navigation in the form of steps.
        /// </summary>
        public const string StepPanel = "StepPanel";

        /// <summary>
        /// A step in a StepPanel control.
        /// </summary>
        public const string StepPanelItem = "StepPanelItem";

        /// <summary>
        /// Tab control.
        /// </summary>
        public const string Tab = "Tab";

        /// <summary>
        /// Unscrollable set of tabs.
        /// </summary>
        public const string TabCollection = "TabCollection";

        /// <summary>
        /// Control that supports multiple tabs.
        /// </summary>
        public const string TabPanel = "TabPanel";

        /// <summary>
        /// A section inside a TabPanel.
        /// </summary>
        public const string TabSection = "TabSection";

        /// <summary>
        /// Handlebars template that is executed server-side to generate user control.
        /// </summary>
        public const string ControlTemplate = "ControlTemplate";

        /// <summary>
        /// Collection of TreeItems used by TreeView.
        /// </summary>
        public const string TreeListView = "TreeListView";

        /// <summary>
        /// TreeItem used by TreeListItems.
        /// </summary>
        public const string TreeListViewItem = "TreeListViewItem";

        /// <summary>
        /// Control that supports a tree-like hierarchy.
        /// </summary>
        public const string TreeView = "TreeView";
        
        /// <summary>
        /// An item in the TreeView control.
        /// </summary>
        public const string TreeViewItem = "TreeViewItem";

        /// <summary>
        /// WeatherConditions control.
        /// </summary>
        public const string WeatherConditions = "WeatherConditions";

        /// <summary>
        /// Window control.
        /// </summary>
        public const string Window = "Window";

        /// <summary>
        /// Control that wraps and stacks controls on the horizontal or vertical axis.
        /// </summary>
        public const string WrapPanel = "WrapPanel";

        /// <summary>
        /// A top level group of controls.
        /// </summary>
        public const string PanelItem = "PanelItem";

        /// <summary>
        /// A control for displaying a video preview.
        /// </summary>
        public const string VideoPreview = "VideoPreview";
    }
}
