/*
 * Maps DomainDataModel to and from XML through LoaderBase, copying each scalar field to a child
 * value of the same name. ValueXml is held as serialized text inside the element rather than as
 * nested markup, so it is written with ToString and read back with XElement.Parse.
 */
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain.loader
{
    public class DomainDataLoader : LoaderBase<DomainDataModel>
    {
        public DomainDataLoader()
            : base("DomainData", "DomainDatas")
        {
        }

        protected override void createFromXml(XElement domainDataXml, DomainDataModel domainData)
        {
            domainData.DataType = domainDataXml.GetString("DataType");
            domainData.Key = domainDataXml.GetString("Key");
            domainData.Name = domainDataXml.GetString("Name");
            domainData.ValueBoolean = domainDataXml.GetBool("ValueBoolean");
            domainData.ValueInt = domainDataXml.GetLong("ValueInt");
            domainData.ValueString = domainDataXml.GetString("ValueString");
            var domainDataValueXmlString = domainDataXml.GetString("ValueXml");
            // A missing or empty ValueXml string leaves ValueXml untouched; a non-empty string
            // that is not well-formed XML makes XElement.Parse throw.
            if (!string.IsNullOrEmpty(domainDataValueXmlString)) {
                domainData.ValueXml = XElement.Parse(domainDataValueXmlString);
            }
        }
        protected override void createXml(DomainDataModel domainData, XElement domainDataXml)
        {
            domainDataXml.SetValue("DataType", domainData.DataType);
            domainDataXml.SetValue("Key", domainData.Key);
            domainDataXml.SetValue("Name", domainData.Name);
            domainDataXml.SetValue("ValueBoolean", domainData.ValueBoolean);
            domainDataXml.SetValue("ValueInt", domainData.ValueInt);
            domainDataXml.SetValue("ValueString", domainData.ValueString);
            // With no ValueXml, no ValueXml value is written, matching the reader's skip of empty
            // text.
            if (domainData.ValueXml != null) 
            {
                domainDataXml.SetValue("ValueXml", domainData.ValueXml.ToString());
            }
        }
    }
}
