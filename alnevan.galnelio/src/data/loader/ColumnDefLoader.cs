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
            // Reads the child elements that CreateXml writes.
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
            var returnValue = new XElement("ColumnDef",
                                           new XElement("Name", columnDef.Name),
                                           new XElement("EntityDef", columnDef.EntityDef),
                                           new XElement("Attribute", columnDef.Attribute),
                                           new XElement("Label", columnDef.Label)
                );
            return returnValue;
        }

        /// <summary>
        /// Creates a piece of XML that consists of an element called 'ColumnDefs' that has child ColumnDef elements
        /// that describe the ColumnDef.
        /// </summary>
        /// <param name="columnDefs">The collection of ColumnDef that should be converted into an XML structure.</param>
        /// <returns>An list of ColumnDef XML elements that describe the given collection of ColumnDef items.</returns>
        public XElement CreateListXml(IEnumerable<ColumnDef> columnDefs)
        {
            // The wrapper is named ColumnDefs, as GetResultLoader reads it. An empty sequence gives
            // an empty element.
            var returnValue = new XElement("ColumnDefs", columnDefs.Select(CreateXml));

            return returnValue;
        }
    }
}
