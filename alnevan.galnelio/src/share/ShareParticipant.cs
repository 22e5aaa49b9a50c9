/*
 * Plain data for one share participant: a type, a domain key, an optional Contact and a community
 * contact id. Nothing is initialized, so DomainKey and Contact start null and the id zero.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.contact;

namespace alnevan.galnelio.share
{
  public class ShareParticipant
  {
    private ShareParticipantType _type;
    private string _domainKey;
    private Contact _contact;
    private long _communityContactId;

    public ShareParticipantType Type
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

    public long CommunityContactId
    {
      get { return _communityContactId; }
      set { _communityContactId = value; }
    }
  }
}
