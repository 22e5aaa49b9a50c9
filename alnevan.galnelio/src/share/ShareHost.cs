using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.contact;

namespace alnevan.galnelio.share
{
  /// <summary>
  /// Host side of a share: its type, domain key or contact, and id.
  /// </summary>
  public class ShareHost
  {
    private ShareHostType _type;
    private string _domainKey;
    private Contact _contact;
    private long _id;

    public ShareHostType Type
    {
      get { return _type; }
      set { _type = value; }
    }

    public string DomainKey
    {
      get { return _domainKey; }
      set { _domainKey = value; }
    }

    public Contact Contact
    {
      get { return _contact; }
      set { _contact = value; }
    }

    /// <summary>
    /// Not read or written by ShareHostLoader, so it stays zero after loading from XML.
    /// </summary>
    public long Id
    {
      get { return _id; }
      set { _id = value; }
    }
  }
}
