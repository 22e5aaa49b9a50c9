using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// <para>Xml/Model transformation - XAML, as defined by the <see cref="GridColumn"/> class.  This class is where
    /// XML tags and element names are defined for the grid column that may appear within the grid control settings.</para>
    /// <para>This class supports the creation of a <see cref="GridColumn"/> model from an xml element and vice-versa.</para>
    /// </summary>
    public class GridColumnLoader : LoaderBase<GridColumn>
    {
        public GridColumnLoader() : base(GridColumnXml.Column, GridColumnXml.Columns) { }

        /// <summary>
        /// One ConditionalLoader is shared by every GridColumnLoader instance, because it is built
        /// once in the static constructor.
        /// </summary>
        private static ConditionalLoader _conditionalLoader;

        static GridColumnLoader()
        {
            _conditionalLoader = new ConditionalLoader();
        }

        protected override void createFromXml(XElement gridColumnXml, GridColumn gridColumn)
        {
            gridColumn.Label = gridColumnXml.GetString(GridColumnXml.Label);
            // A missing width bound reads as 0.
            gridColumn.MaxWidth = gridColumnXml.GetLong(GridColumnXml.MaxWidth, 0L);
            gridColumn.MinWidth = gridColumnXml.GetLong(GridColumnXml.MinWidth, 0L);
            gridColumn.VisibilityMode = gridColumnXml.GetEnum(GridColumnXml.VisibilityMode,
                VisibilityMode.Default);

            var positionLoader = new PositionLoader();
            // Position is read from the column element itself, not from a child element with its
            // own name.
            gridColumn.Position = positionLoader.CreateFromParentXml(gridColumnXml);

            var tempVisibleWhen = gridColumnXml.Element(GridColumnXml.VisibleWhen);
            // VisibleWhen stays as the model's default when the element is absent, so the write
            // side must not assume it was replaced.
            if (tempVisibleWhen != null)
            {
                gridColumn.VisibleWhen = _conditionalLoader.CreateListFromXml(tempVisibleWhen);
            }
        }

        protected override void createXml(GridColumn gridColumn, XElement gridColumnXml)
        {
            gridColumnXml.SetValue(GridColumnXml.Label, gridColumn.Label);
            gridColumnXml.SetValue(GridColumnXml.MinWidth, gridColumn.MinWidth);
            gridColumnXml.SetValue(GridColumnXml.MaxWidth, gridColumn.MaxWidth);
            gridColumnXml.SetValue(GridColumnXml.VisibilityMode, gridColumn.VisibilityMode.ToString());

            var positionLoader = new PositionLoader();
            positionLoader.SetParentXml(gridColumnXml, gridColumn.Position);

            // This assumes VisibleWhen is never null, unlike GridStyle and MenuItem, which check
            // for null first; an empty list writes no element.
            if (gridColumn.VisibleWhen.Count > 0)
            {
                gridColumnXml.Add(_conditionalLoader.CreateXmlFromList(gridColumn.VisibleWhen, GridColumnXml.VisibleWhen));
            }
        }
    }

    /// <summary>
    /// Defines XML tags and element names used by this class.
    /// </summary>
    public class GridColumnXml
    {
        public const string Columns = "Columns";
        public const string Column = "Column";
        public const string ColumnGroups = "ColumnGroups";
        public const string ColumnGroup = "ColumnGroup";
        public const string ColumnSpan = "ColumnSpan";

        public const string Width = "Width";
        public const string MinWidth = "MinWidth";
        public const string MaxWidth = "MaxWidth";
        /// <summary>
        /// DefaultValue "*" is the fallback row height used by GridControlSettingsLoader.
        /// </summary>
        public const string DefaultValue = "*";

        public const string Label = "Label";

        public const string VisibilityMode = "VisibilityMode";
        public const string VisibleWhen = "VisibleWhen";
    }
}
