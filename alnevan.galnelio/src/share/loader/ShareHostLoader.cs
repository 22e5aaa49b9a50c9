/*
 * Converts ShareHost objects to and from XML by overriding two LoaderBase hooks, passing the names
 * "Host" and "Hosts" and an optional session to the base. Reading takes Type, falling back to
 * ShareHostType.Default, and DomainKey, then builds a Contact through ContactLoader only when a
 * Contact child exists. Writing emits the same fields in the same shape.
 */
using System;
using System.Text;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.contact;
using alnevan.galnelio.share;

namespace alnevan.galnelio.share.loader
{
  public class ShareHostLoader : LoaderBase<ShareHost>
  {
    /// <summary>
    /// Chains to the session constructor with null, so the loader works without a session.
    /// </summary>
    public ShareHostLoader() : this(null) {}
    public ShareHostLoader(SessionInstance session) : base("Host", "Hosts", session) {}

    #region ILoader<ShareHost> Members

    protected override void createFromXml(XElement shareHostXml, ShareHost shareHost)
    {
      shareHost.Type = shareHostXml.GetEnum<ShareHostType>("Type", ShareHostType.Default);
      shareHost.DomainKey = shareHostXml.GetString("DomainKey");

      XElement contactXml = shareHostXml.Element("Contact");
      // Without a Contact child the Contact property is left unchanged. The nested ContactLoader
      // is built with a null session, not this loader's session.
      if (contactXml != null)
        shareHost.Contact = new ContactLoader(null).CreateFromXml(contactXml);
    }

    /// <summary>
    /// Writes Type, DomainKey and Contact only, matching what createFromXml reads, so Id is lost in
    /// a round trip.
    /// </summary>
    protected override void createXml(ShareHost shareHost, XElement shareHostXml)
    {
      shareHostXml.SetValue("Type", shareHost.Type);
      shareHostXml.SetValue("DomainKey", shareHost.DomainKey);

      // A null Contact writes no child element, which reads back as no Contact.
      if (shareHost.Contact != null)
        shareHostXml.Add(new ContactLoader(null).CreateXml(shareHost.Contact));
    }

    #endregion
  }
}
