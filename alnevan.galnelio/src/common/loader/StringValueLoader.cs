/*
 * Maps StringValue to and from XML through LoaderBase, using the names "Value" and "Values". The
 * text is XML-encoded when written and decoded when read, so the two steps mirror each other.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.common.loader
{
    public class StringValueLoader : LoaderBase<StringValue>
    {
        public StringValueLoader()
            : base("Value", "Values")
        {
        }

        protected override void createFromXml(XElement appResourceXml, StringValue appResource)
        {
            appResource.Value = StringHelper.XmlDecode(appResourceXml.GetString("Value"));
        }

        protected override void createXml(StringValue appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue("Value", StringHelper.XmlEncode(appResource.Value));
        }
    }
}
