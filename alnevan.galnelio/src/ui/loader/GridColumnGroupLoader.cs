using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// <para>Xml/Model transformation - XAML, as defined by the <see cref="GridColumnGroup"/> class.  This class is where
    /// XML tags and element names are defined for the grid column group that may appear within the grid control settings.</para>
    /// <para>This class supports the creation of a <see cref="GridColumnGroup"/> model from an xml element and vice-versa.</para>
    /// </summary>
    public class GridColumnGroupLoader : LoaderBase<GridColumnGroup>
    {
        /// <summary>
        /// Single items are named "ColumnGroup" and a list of them "ColumnGroups"; the base class
        /// uses these names to find and build elements.
        /// </summary>
        public GridColumnGroupLoader() : base(GridColumnXml.ColumnGroup, GridColumnXml.ColumnGroups) { }

        protected override void createFromXml(XElement gridColumnXml, GridColumnGroup gridColumnGroup)
        {
            gridColumnGroup.Label = gridColumnXml.GetString(GridColumnXml.Label);
            // A missing ColumnSpan reads as 1, so a group spans one column unless told otherwise.
            gridColumnGroup.ColumnSpan = gridColumnXml.GetInt(GridColumnXml.ColumnSpan, 1);
            gridColumnGroup.VisibilityMode = gridColumnXml.GetEnum(GridColumnXml.VisibilityMode,
                VisibilityMode.Default);
        }

        protected override void createXml(GridColumnGroup gridColumnGroup, XElement gridColumnXml)
        {
            gridColumnXml.SetValue(GridColumnXml.Label, gridColumnGroup.Label);
            gridColumnXml.SetValue(GridColumnXml.ColumnSpan, gridColumnGroup.ColumnSpan);
            // The enum is written by name, which GetEnum on the read side turns back into the same
            // value.
            gridColumnXml.SetValue(GridColumnXml.VisibilityMode, gridColumnGroup.VisibilityMode.ToString());
        }
    }
}
