/*
 * Builds a Share from XML, writes a Share back to XML, and separately builds a Share from an
 * Entity's attributes. Nested parts go to their own loaders: keys to EntityKeyLoader, the
 * participant to ShareParticipantLoader, the menu item to MenuItemLoader, and the host filter
 * conditions to ConditionalLoader. In the XML form, the host resource, host share and participant
 * resource keys each sit inside a wrapper element holding a Key child. The workflow key likewise
 * sits inside a WorkflowKey element. createXml emits the same element names that createFromXml
 * looks for.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.share.loader
{
    public class ShareLoader : LoaderBase<Share>
    {
        //---------------------------------------------------------------------
        public ShareLoader() : this(null)
        {
        }

        //---------------------------------------------------------------------
        public ShareLoader(alnevan.galnelio.session.SessionInstance session) : base("Share", "Shares", session)
        {
        }

        //---------------------------------------------------------------------
        protected override void createFromXml(XElement shareXml, Share share)
        {
            XElement keyXml = shareXml.Element("Key");
            // A missing Key element yields an empty EntityKey rather than null, so Key is set
            // after every read.
            share.Key = (keyXml != null) ? new EntityKeyLoader().CreateFromXml(keyXml) : new EntityKey();

            // Host target share info.
            XElement hostResourceXml = shareXml.Element("HostResource");
            // A key is read only when its wrapper element exists; an absent wrapper leaves the
            // property as the new Share had it. A wrapper without a Key child gives an empty
            // EntityKey.
            if (hostResourceXml != null)
            {
                XElement hostResourceKeyXml = hostResourceXml.Element("Key");
                share.HostResourceKey = (hostResourceKeyXml != null) ? new EntityKeyLoader().CreateFromXml(hostResourceKeyXml) : new EntityKey();
            }
            XElement hostShareXml = shareXml.Element("HostShare");
            if (hostShareXml != null)
            {
                XElement hostShareKeyXml = hostShareXml.Element("Key");
                share.HostShareKey = (hostShareKeyXml != null) ? new EntityKeyLoader().CreateFromXml(hostShareKeyXml) : new EntityKey();
            }
            share.HostInitiatorDomainUserId = shareXml.GetLong("HostInitiatorDomainUserId");
            share.HostAppName = shareXml.GetString("HostAppName");
            share.HostAppVersion = shareXml.GetLong("HostAppVersion");
            share.HostAppLabel = shareXml.GetString("HostAppLabel");
            share.DomainShareId = shareXml.GetString("DomainShareId");
            share.Type = shareXml.GetEnum("Type", ShareType.Default);
            share.HostResourceType = shareXml.GetEnum("HostResourceType", ShareResourceType.Default);
            share.PermissionGroupId = shareXml.GetLong("PermissionGroupId");

            // The ShareGroupId element is optional; when it is absent, ShareGroupId keeps the
            // value the Share already had.
            long? groupId = shareXml.TryGetElementLong("ShareGroupId");
            if (groupId.HasValue) 
                share.ShareGroupId = groupId.Value;

            share.ParticipantAppListLabel = shareXml.GetString("ParticipantAppListLabel");
            share.ParticipantCompanyLabel = shareXml.GetString("ParticipantCompanyLabel");

            XElement participantXml = shareXml.Element("Participant");
            if (participantXml != null) 
                share.Participant = new ShareParticipantLoader().CreateFromXml(participantXml);
            
            XElement participantResourceXml = shareXml.Element("ParticipantResource");
            if (participantResourceXml != null)
            {
                XElement participantResourceKeyXml = participantResourceXml.Element("Key");
                share.ParticipantResourceKey = (participantResourceKeyXml != null) ? new EntityKeyLoader().CreateFromXml(participantResourceKeyXml) : new EntityKey();
            }

            XElement groupKeysXml = shareXml.Element("GroupKeys");
            if (groupKeysXml != null)
                share.GroupKeys = new EntityKeyLoader().CreateListFromXml(groupKeysXml).ToList();

            XElement workflowXml = shareXml.Element("WorkflowKey");
            // The WorkflowKey element holds a nested Key child; createXml writes the same nesting.
            if (workflowXml != null)
            {
                XElement workflowKeyXml = workflowXml.Element("Key");
                if (workflowKeyXml != null)
                    share.WorkflowKey = new EntityKeyLoader().CreateFromXml(workflowKeyXml);
            }

            XElement menuItem = shareXml.Element("MenuItem");
            if (menuItem != null)
                share.MenuItem = new MenuItemLoader().CreateFromXml(menuItem);

            share.HostFilterDataSourceName = shareXml.GetString("HostFilterDataSourceName");
            // Only the first HostFilter element is used; any later ones are ignored.
            XElement hostFilter = shareXml.Elements("HostFilter").FirstOrDefault();
            if (hostFilter != null)
            {
                 ConditionalLoader conditionLoader = new ConditionalLoader();
                share.HostFilter = conditionLoader.CreateListFromXml(hostFilter);
            }

            share.CopyToExchangeOnClose = shareXml.GetBool("CopyToExchangeOnClose");
        }

        //---------------------------------------------------------------------
        protected override void createXml(Share share, XElement shareElement)
        {
            // Key is written only when it is non-null, and it is written without a wrapper
            // element.
            if (share.Key != null) 
                shareElement.Add(new EntityKeyLoader().CreateXml(share.Key));

            // Host target share info.
            if (share.HostResourceKey != null)
            {
                // The single key goes in as a one-item list with the names "HostResource" and
                // "Key". These match the wrapper element and Key child that createFromXml reads.
                var temp = new System.Collections.Generic.List<EntityKey>();
                temp.Add(share.HostResourceKey);
                shareElement.Add(new EntityKeyLoader().CreateListXml(temp, "HostResource", "Key"));
            }
            if (share.HostShareKey != null)
            {
                var temp = new System.Collections.Generic.List<EntityKey>();
                temp.Add(share.HostShareKey);
                shareElement.Add(new EntityKeyLoader().CreateListXml(temp, "HostShare", "Key"));
            }
            shareElement.SetValue("HostAppName", share.HostAppName);
            shareElement.SetValue("HostAppVersion", share.HostAppVersion);
            shareElement.SetValue("HostAppLabel", share.HostAppLabel);
            shareElement.SetValue("HostInitiatorDomainUserId", share.HostInitiatorDomainUserId);
            shareElement.SetValue("DomainShareId", share.DomainShareId);
            shareElement.SetValue("Type", share.Type);
            shareElement.SetValue("HostResourceType", share.HostResourceType);
            shareElement.SetValue("PermissionGroupId", share.PermissionGroupId);
            shareElement.SetValue("ParticipantAppListLabel", share.ParticipantAppListLabel);
            shareElement.SetValue("ParticipantCompanyLabel", share.ParticipantCompanyLabel);
            // ShareGroupId is a child element, the shape createFromXml reads.
            shareElement.Add(new XElement("ShareGroupId", share.ShareGroupId));
            if (share.GroupKeys != null) 
                shareElement.Add(new EntityKeyLoader().CreateListXml(share.GroupKeys, "GroupKeys", "Key"));

            if (share.Participant != null) 
                shareElement.Add(new ShareParticipantLoader().CreateXml(share.Participant));
            if (share.ParticipantResourceKey != null)
            {
                var temp = new System.Collections.Generic.List<EntityKey>();
                temp.Add(share.ParticipantResourceKey);
                shareElement.Add(new EntityKeyLoader().CreateListXml(temp, "ParticipantResource", "Key"));
            }
            if (share.WorkflowKey != null)
            {
                XElement workflowXml = new XElement("WorkflowKey");
                workflowXml.Add(new EntityKeyLoader().CreateXml(share.WorkflowKey));
                shareElement.Add(workflowXml);
            }

            if (share.MenuItem != null) 
                shareElement.Add(new MenuItemLoader().CreateXml(share.MenuItem));

            shareElement.SetValue("HostFilterDataSourceName", share.HostFilterDataSourceName);
            // An empty filter writes no HostFilter element, so reading the XML back leaves
            // HostFilter unset rather than an empty list.
            if (share.HostFilter != null && share.HostFilter.Count > 0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                shareElement.Add(conditionalLoader.CreateXmlFromList(share.HostFilter, "HostFilter"));
            }

            shareElement.SetValue("CopyToExchangeOnClose", share.CopyToExchangeOnClose, false);
        }

        /// <summary>
        /// Builds a Share from an entity record, setting each property only when its attribute is
        /// present, apart from the keys and CopyToExchangeOnClose, which are always set.
        /// </summary>
        public Share CreateFromEntity(Entity entity)
        {
            Share share = new Share();

            var appName = entity.GetAttribute("HostAppName");
            // With "as string", a non-string attribute value gives null, not an exception.
            if (appName != null) share.HostAppName = appName.Value as string;
            var domainShareId = entity.GetAttribute("DomainShareId");
            // ToString turns any value type into text, so a numeric id also becomes a string.
            if (domainShareId != null && domainShareId.Value != null) share.DomainShareId = domainShareId.Value.ToString();

            // The three keys start as fresh objects, so the lines below can set their fields
            // without null checks.
            share.HostShareKey = new EntityKey();
            share.HostResourceKey = new EntityKey();
            share.ParticipantResourceKey = new EntityKey();
            
            // The host resource key takes the entity's domain key and uses the entity's partition
            // id as its Id.
            share.HostResourceKey.DomainKey = entity.Key.DomainKey;
            share.HostResourceKey.Id = entity.Key.PartitionId;
            // HostShareKey becomes the entity's own key object, the same object that is also
            // assigned to Key below.
            share.HostShareKey = entity.Key;
            share.CopyToExchangeOnClose = entity.GetValueBoolean("CopyToExchangeOnClose", false);

            if (entity.HasAttribute("WorkflowKey"))
                share.WorkflowKey = new EntityKey() { Id = entity.GetValueInteger("WorkflowKey") };

            share.Key = entity.Key;
            
            var commDomainKey = entity.GetAttribute("ParticipantPartitionDomainKey");
            if (commDomainKey != null) share.ParticipantResourceKey.DomainKey = commDomainKey.Value as string;

            var commPartitionId = entity.GetAttribute("ParticipantPartitionId");
            // The attribute value must be a boxed long, since casting any other boxed type to long
            // throws InvalidCastException; the same applies to the other (long) casts below.
            if (commPartitionId != null) share.ParticipantResourceKey.Id = (long)commPartitionId.Value;

            share.ParticipantAppListLabel = entity.GetValueText("ParticipantAppListLabel");

            if (entity.HasAttribute("ParticipantInboundShareKey"))
            {
                // The key is built by parsing the attribute's text through EntityKey's string
                // constructor.
                EntityKey inboundShareKey = new EntityKey(entity.GetValueText("ParticipantInboundShareKey"));
                share.ParticipantInboundShareKey = inboundShareKey;
            }

            if (entity.HasAttribute("HostResourceType"))
                share.HostResourceType = EnumHelper<ShareResourceType>.Parse(entity.GetValueText("HostResourceType"));

            var hostDomainUserIdAttribute = entity.GetAttribute("HostDomainUserId");
            if (hostDomainUserIdAttribute != null) 
                share.HostDomainUserId = (long)hostDomainUserIdAttribute.Value;

            if (entity.HasAttribute("Status"))
                share.Status = EnumHelper<ShareStatus>.Parse(entity.GetValueLookup("Status"));

            share.HostAppLabel = entity.GetValueText("HostAppLabel");

            var hostPartitionIdAttribute = entity.GetAttribute("PartitionId");
            // This runs after the partition id was copied from entity.Key, so a PartitionId
            // attribute wins; for example, a key partition of 3 and an attribute of 9 leave the Id
            // at 9.
            if (hostPartitionIdAttribute != null) share.HostResourceKey.Id = (long)hostPartitionIdAttribute.Value;

            // Permissions value overwrites 'group'
            var permissionGroupAttribute = entity.GetAttribute("PermissionGroupId");
            if (permissionGroupAttribute != null)
            {
                share.PermissionGroupId = (long)permissionGroupAttribute.Value;
                // GroupKeys is replaced by a single key. For example, a PermissionGroupId of 7 on
                // an entity whose key has domain "d" and partition 3 gives one key with Id 7,
                // DomainKey "d" and PartitionId 3.
                share.GroupKeys = new System.Collections.Generic.List<EntityKey>()
                                  {
                                      new EntityKey()
                                      {
                                          Id = share.PermissionGroupId,
                                          DomainKey = entity.Key.DomainKey,
                                          PartitionId = entity.Key.PartitionId
                                      }
                                  };
            }
            var shareGroupIdAttribute = entity.GetAttribute("ShareGroupId");
            if (shareGroupIdAttribute != null) share.ShareGroupId = (long)shareGroupIdAttribute.Value;
            
            if(entity.HasAttribute("HostFilterDataSourceName"))
                share.HostFilterDataSourceName = entity.GetValueText("HostFilterDataSourceName");

            if (entity.HasAttribute("HostFilter"))
            {
                var root = entity.GetValueXml("HostFilter");
                // GetValueXml may return null even when the attribute exists; in that case
                // HostFilter is left unset.
                if (root != null)
                {
                    ConditionalLoader conditionLoader = new ConditionalLoader();
                    share.HostFilter = conditionLoader.CreateListFromXml(root);
                }
            }

            return share;
        }
    }
}
