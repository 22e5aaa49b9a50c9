/*
 * Shared XML mapping for MessageBase types that reads and writes the caption and detail elements.
 * Derived loaders such as ErrorMessageLoader call these overrides before handling their own
 * fields, and loaders that add nothing inherit them as they are.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
    /// <summary>
    /// T must derive from MessageBase and have a public parameterless constructor.
    /// </summary>
    public abstract class MessageBaseLoader<T> : LoaderBase<T> where T : MessageBase, new()
    {
        protected MessageBaseLoader(string singularXmlName, string pluralXmlName)
            : base(singularXmlName, pluralXmlName)
        {

        }

        protected override void createFromXml(XElement messageXml, T message)
        {
            message.Caption = messageXml.GetString("Caption");
            message.Detail = messageXml.GetString("Detail");
        }

        protected override void createXml(T message, XElement messageXml)
        {
            messageXml.SetValue("Caption", message.Caption);
            messageXml.SetValue("Detail", message.Detail);
        }
    }
}
