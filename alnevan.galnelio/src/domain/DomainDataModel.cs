using System.Xml.Linq;

namespace alnevan.galnelio.domain
{
    /// <summary>
    /// One keyed piece of domain data; the value is held in the field its DataType names.
    /// </summary>
    public class DomainDataModel
    {
        public string DataType { get; set; }

        public string Key { get; set; }

        public string Name { get; set; }

        public bool ValueBoolean { get; set; }

        public long ValueInt { get; set; }

        public string ValueString { get; set; }

        public XElement ValueXml { get; set; }
    }
}
