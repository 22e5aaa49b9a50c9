using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// The  DataFieldCollectionLoader is used for loading a DataFieldCollection.
    /// Standard file paths and XML structure of such files is defined here.
    /// </summary>
    public class DataFieldCollectionLoader : LoaderBase<DataFieldCollection>
    {
        /// <summary>
        /// Initializes the file paths for DataFieldCollection objects.
        /// </summary>
        public DataFieldCollectionLoader()
            : base(DataFieldCollectionXml.DataFields, DataFieldCollectionXml.DataFields) { }

        /// <summary>
        /// Initializes the file paths for DataFieldCollection objects.
        /// </summary>
        /// <param name="session">Session instance of the calling client.</param>
        public DataFieldCollectionLoader(SessionInstance session)
            : base(DataFieldCollectionXml.DataFields, DataFieldCollectionXml.DataFields, session) { }

        /// <summary>
        /// Initializes the file paths to load a DataFieldCollection based on name parameters.
        /// </summary>
        /// <param name="singularXmlName">The singular form of the XML.</param>
        /// <param name="pluralXmlName">The plural form of the XML.</param>
        protected DataFieldCollectionLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName) { }

        /// <summary>
        /// Constructs a DataFieldCollection from an xElement, which is generally provided by
        /// the response method of a service class.
        /// </summary>
        /// <param name="dataFieldsCollectionXml">The xElement that is used to build
        /// the DataFieldCollection.</param>
        /// <param name="dataFieldCollection">The DataFieldCollection being created from dataFieldsXml.</param>
        protected override void createFromXml(XElement dataFieldsCollectionXml, DataFieldCollection dataFieldCollection)
        {
            // Only direct DataField children are read. Other elements are ignored, and an empty
            // DataField adds an empty string.
            foreach (XElement dataFieldXml in dataFieldsCollectionXml.Elements(DataFieldCollectionXml.DataField))
            {
                // XElement.Value joins the text of all descendant text nodes, so nested markup is
                // flattened into the field name.
                dataFieldCollection.Add(dataFieldXml.Value);
            }
        }

        /// <summary>
        /// Adds a DataField element for each field of this DataFieldCollection instance.
        /// </summary>
        /// <param name="dataFieldCollection">The DataFieldCollection to build xml from.</param>
        /// <param name="dataFieldCollectionXml">The element of a larger DataFieldCollection xml structure, including its child xml structures</param>
        protected override void createXml(DataFieldCollection dataFieldCollection, XElement dataFieldCollectionXml)
        {
            // Writes fields in collection order, so reading the XML back gives the same order.
            foreach (string dataField in dataFieldCollection)
            {
                var dataFieldXml = new XElement(DataFieldCollectionXml.DataField);
                // Setting Value escapes special characters, so the field text survives the round
                // trip.
                dataFieldXml.Value = dataField;
                dataFieldCollectionXml.Add(dataFieldXml);
            }
        }
    }
}
