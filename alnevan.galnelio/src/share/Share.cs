/*
 * Holds the state of one share as a mutable data object: host keys, app identity and user ids, the
 * participant and its resource keys, group and permission ids, a workflow key, a menu item and
 * host filter conditions. Every member is a get/set pair over a field, with no validation and no
 * link between members. The constructor pre-creates the two lists, Key, HostResourceKey,
 * Participant and MenuItem so callers can fill them without null checks. The remaining keys and
 * strings start null, the numbers zero and the flag false.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.contact;
using System;
using alnevan.galnelio.utility;
using alnevan.galnelio.ui;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.share
{
  public class Share
  {
    /// <summary>
    /// Backs ShareType; _type below backs Type, so the two ShareType values are stored separately
    /// and setting one leaves the other unchanged.
    /// </summary>
    private ShareType _shareType;
    private string _domainShareId;
    private ShareType _type;
    private EntityKey _key;
    /// <summary>
    /// Not created by the constructor, so HostShareKey stays null until assigned, as do
    /// ParticipantResourceKey, ParticipantInboundShareKey and WorkflowKey.
    /// </summary>
    private EntityKey _hostShareKey;
    private EntityKey _hostResourceKey;
    private ShareStatus _shareStatus;
    private ShareResourceType _hostResourceType;
    /// <summary>
    /// Id fields default to zero when never set, which callers cannot tell apart from an explicit
    /// zero.
    /// </summary>
    private long _hostDomainUserId;
    private long _hostInitiatorDomainUserId;
    private string _hostAppName;
    private string _hostAppLabel;
    private long _hostAppVersion;
    private ShareParticipant _participant;
    private string _participantAppListLabel;
    private string _participantCompanyLabel;
    private EntityKey _participantResourceKey;
    private EntityKey _participantInboundShareKey;
    private long _shareGroupId;
    private long _permissionGroupId;
    private List<EntityKey> _groupKeys;
    private EntityKey _workflowKey;
    private MenuItem _menuItem;
    private List<Conditional> _hostFilter;
    private string _hostFilterDataSourceName;
    /// <summary>
    /// Assigns through the properties, so the lists and objects created here are only defaults that
    /// any later setter can replace, including with null.
    /// </summary>
    public Share()
    {
      GroupKeys = new List<EntityKey>();
      Key = new EntityKey();
      HostResourceKey = new EntityKey();
      Participant = new ShareParticipant();
      MenuItem = new MenuItem();
      HostFilter = new List<Conditional>();
    }

    public ShareType ShareType
    {
      get { return _shareType; }
      set { _shareType = value; }
    }

    public string DomainShareId
    {
      get { return _domainShareId; }
      set { _domainShareId = value; }
    }

    public ShareType Type
    {
      get { return _type; }
      set { _type = value; }
    }

    public EntityKey Key
    {
      get { return _key; }
      set { _key = value; }
    }

    public EntityKey HostShareKey
    {
      get { return _hostShareKey; }
      set { _hostShareKey = value; }
    }

    public EntityKey HostResourceKey
    {
      get { return _hostResourceKey; }
      set { _hostResourceKey = value; }
    }

    public ShareStatus Status
    {
      get { return _shareStatus; }
      set { _shareStatus = value; }
    }

    public ShareResourceType HostResourceType
    {
      get { return _hostResourceType; }
      set { _hostResourceType = value; }
    }

    public long HostDomainUserId
    {
      get { return _hostDomainUserId; }
      set { _hostDomainUserId = value; }
    }

    public long HostInitiatorDomainUserId
    {
      get { return _hostInitiatorDomainUserId; }
      set { _hostInitiatorDomainUserId = value; }
    }

    public string HostAppName
    {
      get { return _hostAppName; }
      set { _hostAppName = value; }
    }

    public string HostAppLabel
    {
      get { return _hostAppLabel; }
      set { _hostAppLabel = value; }
    }

    public long HostAppVersion
    {
      get { return _hostAppVersion; }
      set { _hostAppVersion = value; }
    }

    public ShareParticipant Participant
    {
      get { return _participant; }
      set { _participant = value; }
    }
    public string ParticipantAppListLabel
    {
      get { return _participantAppListLabel; }
      set { _participantAppListLabel = value; }
    }
    public string ParticipantCompanyLabel
    {
      get { return _participantCompanyLabel; }
      set { _participantCompanyLabel = value; }
    }

    public EntityKey ParticipantResourceKey
    {
      get { return _participantResourceKey; }
      set { _participantResourceKey = value; }
    }
    public EntityKey ParticipantInboundShareKey
    {
      get { return _participantInboundShareKey; }
      set { _participantInboundShareKey = value; }
    }

    public long ShareGroupId
    {
      get { return _shareGroupId; }
      set { _shareGroupId = value; }
    }

    public long PermissionGroupId
    {
      get { return _permissionGroupId; }
      set { _permissionGroupId = value; }
    }

    /// <summary>
    /// The setter replaces the whole list, so the list created in the constructor is dropped rather
    /// than merged.
    /// </summary>
    public List<EntityKey> GroupKeys
    {
      get { return _groupKeys; }
      set { _groupKeys = value; }
    }

    public EntityKey WorkflowKey
    {
      get { return _workflowKey; }
      set { _workflowKey = value; }
    }

    public MenuItem MenuItem
    {
      get { return _menuItem; }
      set { _menuItem = value; }
    }

    /// <summary>
    /// The filter conditions and HostFilterDataSourceName are stored separately and nothing here
    /// keeps them consistent.
    /// </summary>
    public List<Conditional> HostFilter
    {
      get { return _hostFilter; }
      set { _hostFilter = value; }
    }

    public string HostFilterDataSourceName
    {
      get { return _hostFilterDataSourceName; }
      set { _hostFilterDataSourceName = value; }
    }

    /// <summary>
    /// Auto-property with no backing field of its own, unlike the members above; starts false.
    /// </summary>
    public bool CopyToExchangeOnClose { get; set; }
  }
}
