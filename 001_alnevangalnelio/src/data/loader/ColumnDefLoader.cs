using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// The ColumnDefLoader is used for loading a ColumnDef classes
    /// </summary>
    public class ColumnDefLoader
    {
        /// <summary>
        /// Create a ColumnDef from an xml structure.
        /// </summary>
        /// <param name="columndDefXml">The xml structure from which to create the ColumnDef.</param>
        /// <returns>The ColumnDef based on the provided xml structure.</returns>
        public ColumnDef CreateFromXml(XElement columndDefXml)
        {
            // Reads child elements here, but CreateXml writes attributes. Output from CreateXml is
            // therefore not read back by this method in the same form.
            return new ColumnDef
                {
                    Name = columndDefXml.GetElementString("Name"),
                    EntityDef = columndDefXml.GetElementString("EntityDef"),
                    Attribute = columndDefXml.GetElementString("Attribute"),
                    Label = columndDefXml.GetElementString("Label")
                };
        }

        /// <summary>
        /// Creates an xml structure of type ColumnDef that represents this ColumnDef instance.
        /// </summary>
        /// <param name="columnDef">The ColumnDef to build xml from.</param>
        /// <returns>The xml structure.</returns>
        public XElement CreateXml(ColumnDef columnDef)
        {
            // XAttribute throws ArgumentNullException on a null value, so all four properties must
            // be non-null before writing.
            var returnValue = new XElement("ColumnDef",
                                           new XAttribute("Name", columnDef.Name),
                                           new XAttribute("EntityDef", columnDef.EntityDef),
                                           new XAttribute("Attribute", columnDef.Attribute),
                                           new XAttribute("Label", columnDef.Label)
                );
            return returnValue;
        }

        /// <summary>
        /// Creates a piece of XML that consists of an element called 'ColumnDef' that has child ColumnDef elements
        /// that describe the ColumnDef.
        /// </summary>
        /// <param name="columnDefs">The collection of ColumnDef that should be converted into an XML structure.</param>
        /// <returns>An list of ColumnDef XML elements that describe the given collection of ColumnDef items.</returns>
        public XElement CreateListXml(IEnumerable<ColumnDef> columnDefs)
        {
            // The wrapper uses the same "ColumnDef" name as its children. An empty sequence gives
            // an empty element.
            var returnValue = new XElement("ColumnDef", columnDefs.Select(CreateXml));

            return returnValue;
        }
    }
}
