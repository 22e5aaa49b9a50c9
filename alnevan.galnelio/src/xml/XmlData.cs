using System;
using System.Xml.Linq;

namespace alnevan.galnelio.xml
{
    /// <summary>
    /// Represents data stored as an XML structure.
    /// </summary>
    public class XmlData
    {
        private string _value;

        /// <summary>
        /// Gets or sets the XML source data.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlData"/> class.
        /// </summary>
        public XmlData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlData"/> class with supplied XmlData.
        /// </summary>
        /// <param name="xmlData">XmlData to initialize properties.</param>
        public XmlData(XmlData xmlData)
        {
            // A null xmlData throws NullReferenceException. Strings cannot be changed, so the two
            // instances share no mutable state.
            Value = xmlData.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlData"/> class from an <see cref="XElement"/>.
        /// </summary>
        /// <param name="xml">The <see cref="XElement"/> that represents the <see cref="XmlData"/> .</param>
        public XmlData(XElement xml)
        {
            LoadXml(xml);
        }

        /// <summary>
        /// Converts the <see cref="XmlData"/> object to <see cref="XElement"/>.
        /// </summary>
        /// <returns></returns>
        public XElement ToXml()
        {
            // Null or empty Value yields null rather than a parse error, so callers must handle a
            // null result.
            if (String.IsNullOrEmpty(Value))
            {
                return null;
            }
            // Throws XmlException when Value is not well-formed XML with a single root element.
            return XElement.Parse(Value);
        }

        /// <summary>
        /// Populates the <see cref="XmlData"/> object from an <see cref="XElement"/>.
        /// </summary>
        /// <param name="xml">The <see cref="XElement"/> that represents the <see cref="XmlData"/> .</param>
        public void LoadXml(XElement xml)
        {
            // Stores a serialized snapshot, so later edits to xml are not reflected. A null xml
            // throws.
            Value = xml.ToString();
        }
    }
}
