using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// <para>Xml/Model transformation - XAML, as defined by the <see cref="GridControlSettings"/> class.  This class is where
    /// XML tags and element names are defined for the grid control settings that may appear within control settings xml.</para>
    /// <para>This class supports the creation of a <see cref="GridControlSettings"/> model from an xml element and vice-versa.</para>
    /// Xml Example:
    ///  &lt;GridSettings&gt;
    ///     &lt;Rows&gt;
    ///         &lt;Row Height="*" /&gt;
    ///     &lt;/Rows&gt;
    ///     &lt;Columns&gt;
    ///         &lt;Column&gt;
    ///             &lt;Width&gt;*&lt;/Width&gt;
    ///        &lt;/Column&gt;
    ///     &lt;/Columns&gt;
    /// &lt;/GridSettings&gt;
    /// </summary>
    public class GridControlSettingsLoader : LoaderBase<GridControlSettings>
    {
        /// <summary>
        /// The same name serves for a single settings element and for a list of them.
        /// </summary>
        public GridControlSettingsLoader() : base(GridControlSettingsXml.GridSettings, GridControlSettingsXml.GridSettings) { }

        protected override void createFromXml(XElement gridViewControlSettingsXml, GridControlSettings gridViewControlSettings)
        {
            // Descendants, not Elements, is used, so Row elements nested at any depth under any
            // Rows element count, and rows are added in document order.
            foreach (var row in gridViewControlSettingsXml.Descendants(GridControlSettingsXml.Rows)
                .Select(item => item).Descendants(GridControlSettingsXml.Row))
            {
                var rowHeight = (string)row.Attribute(GridControlSettingsXml.Height);
                // A Row with no Height attribute becomes "*", so reading and writing again turns
                // the missing attribute into an explicit Height="*".
                gridViewControlSettings.Rows.Add(rowHeight ?? GridControlSettingsXml.DefaultValue);
            }

            var columnsXml = gridViewControlSettingsXml.Element(GridControlSettingsXml.Columns);

            // Columns is replaced only when a Columns element exists; otherwise the model keeps
            // its default list.
            if (columnsXml != null)
            {
                var gridColumnLoader = new GridColumnLoader();
                gridViewControlSettings.Columns = gridColumnLoader.CreateListFromXml(columnsXml).ToList();
            }
        }

        protected override void createXml(GridControlSettings gridViewControlSettings, XElement gridViewControlSettingsXml)
        {
            // A Rows element is always written, even when it is empty; columns go through
            // GridColumnLoader, so the column format matches createFromXml.
            gridViewControlSettingsXml.Add(
                new XElement(GridControlSettingsXml.Rows,
                    (from row in gridViewControlSettings.Rows
                     select new XElement(GridControlSettingsXml.Row,
                         new XAttribute(GridControlSettingsXml.Height, row)))),
                new GridColumnLoader().CreateListXml(gridViewControlSettings.Columns));
        }
    }

    /// <summary>
    /// Defines XML tags and element names used by this class.
    /// </summary>
    public class GridControlSettingsXml
    {
        public const string GridSettings = "GridSettings";

        public const string Rows = "Rows";
        public const string Row = "Row";
        public const string Height = "Height";

        public const string ColumnGroups = "ColumnGroups";
        public const string ColumnGroup = "ColumnGroup";
        public const string Columns = "Columns";
        public const string Column = "Column";

        public const string Width = "Width";
        public const string DefaultValue = "*";
    }
}
