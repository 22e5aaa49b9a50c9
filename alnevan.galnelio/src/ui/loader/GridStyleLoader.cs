using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// <para>Xml/Model transformation - XAML, as defined by the <see cref="GridStyle"/> class.  This class is where
    /// XML tags and element names are defined for the grid style.</para>
    /// </summary>
    public static class GridStyleLoader
    {
        /// <summary>
        /// <para>Create an GridStyle model from its Xml representation.</para>
        /// </summary>
        /// <param name="gridStyleXml">Grid Style Xml element.</param>
        /// <returns>Grid Style model.</returns>
        /// <example>
        ///  &lt;GridStyle&gt;
        ///  &lt;FontStyle&gt;Bold&lt;/FontStyle&gt;
        ///  &lt;FontSize&gt;14&lt;/FontSize&gt;
        ///     &lt;EnabledWhen&gt;
        ///         &lt;FieldValue&gt;SELLERUSED = SELLERUSED&lt;/FieldValue&gt;        
        ///     &lt;/EnabledWhen&gt;
        /// &lt;/GridStyle&gt;
        /// </example>
        public static GridStyle CreateGridStyleFromXml(XElement gridStyleXml)
        {
            var gridStyle = new GridStyle();

            // A missing FontStyle reads as "Normal" and a missing FontSize as 0.
            gridStyle.FontStyle = gridStyleXml.GetString("FontStyle", "Normal");
            gridStyle.FontSize = gridStyleXml.GetDouble("FontSize", 0);

            // EnabledWhen is replaced only when the element is present; otherwise the model's
            // default stays.
            if (gridStyleXml.Element("EnabledWhen") != null)
            {
                var conditionalLoader = new ConditionalLoader();
                gridStyle.EnabledWhen = conditionalLoader.CreateListFromXml(gridStyleXml.Element("EnabledWhen"));
            }

            return gridStyle;
        }

        /// <summary>
        /// <para>Create a Grid Style Xml representation from its model.</para>
        /// </summary>
        /// <param name="gridStyle">Grid Style model.</param>
        /// <returns>Grid Style Xml element.</returns>
        /// <example>
        ///  &lt;GridStyle&gt;
        ///  &lt;FontStyle&gt;Bold&lt;/FontStyle&gt;
        ///  &lt;FontSize&gt;14&lt;/FontSize&gt;
        ///     &lt;EnabledWhen&gt;
        ///         &lt;FieldValue&gt;SELLERUSED = SELLERUSED&lt;/FieldValue&gt;        
        ///     &lt;/EnabledWhen&gt;
        /// &lt;/GridStyle&gt;
        /// </example>
        public static XElement CreateGridStyleXml(GridStyle gridStyle)
        {
            var gridStyleXml = new XElement("GridStyle");

            gridStyleXml.SetValue("FontStyle", gridStyle.FontStyle);
            gridStyleXml.SetValue("FontSize", gridStyle.FontSize);

            // Null and empty condition lists both write no EnabledWhen element, which the reader
            // treats the same way.
            if (gridStyle.EnabledWhen != null && gridStyle.EnabledWhen.Count > 0)
            {
                var conditionalLoader = new ConditionalLoader();
                gridStyleXml.Add(conditionalLoader.CreateXmlFromList(gridStyle.EnabledWhen, "EnabledWhen"));
            }

            return gridStyleXml;
        }
    }
}
