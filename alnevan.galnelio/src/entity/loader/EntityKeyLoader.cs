/*
 * Reads and writes an EntityKey as five values: Instance, InstanceId, PartitionId, Id and
 * DomainKey. An optional nested CommunityKey element carries the same five values for a second
 * key. On read, the community key is built whenever that element exists; on write, it is emitted
 * only when IsInCommunity() returns true. Only one level of nesting is handled, so the community
 * key's own CommunityKey is neither read nor written.
 */
using System.Text;

using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.session;
using alnevan.galnelio.logging;

namespace alnevan.galnelio.entity.loader {
    public class EntityKeyLoader : LoaderBase<EntityKey> {
        /// <summary>
        /// Without an argument, this constructor chains to the session overload with a null
        /// session.
        /// </summary>
        public EntityKeyLoader()
            : this(null) {
            }

        public EntityKeyLoader(SessionInstance session)
            : base("Key", "Keys", session) {
        }
        /// <summary>
        /// Lets a caller store keys under element names other than Key and Keys.
        /// </summary>
        public EntityKeyLoader(string singularXmlName, string pluralXmlName, SessionInstance session)
            : base(singularXmlName, pluralXmlName, session) {
        }

        protected override void createFromXml(XElement keyXml, EntityKey key) {
            key.Instance = keyXml.GetLong("Instance");
            key.InstanceId = keyXml.GetLong("InstanceId");
            key.PartitionId = keyXml.GetLong("PartitionId");
            key.Id = keyXml.GetLong("Id");
            // DomainKey is read with null given as the fallback value. The community key below
            // uses the same rule.
            key.DomainKey = keyXml.GetString("DomainKey", null);
            XElement communityKeyXml = keyXml.Element("CommunityKey");
            if (communityKeyXml != null) {
                EntityKey communityKey = new EntityKey();
                communityKey.Instance = communityKeyXml.GetLong("Instance");
                communityKey.InstanceId = communityKeyXml.GetLong("InstanceId");
                communityKey.PartitionId = communityKeyXml.GetLong("PartitionId");
                communityKey.Id = communityKeyXml.GetLong("Id");
                communityKey.DomainKey = communityKeyXml.GetString("DomainKey", null);
                key.CommunityKey = communityKey;
            }
        }

        protected override void createXml(EntityKey key, XElement keyXml) {
            keyXml.SetValue("Instance", key.Instance);
            keyXml.SetValue("InstanceId", key.InstanceId);
            keyXml.SetValue("PartitionId", key.PartitionId);
            keyXml.SetValue("Id", key.Id);
            keyXml.SetValue("DomainKey", key.DomainKey);

            // IsInCommunity decides whether the nested element is written. This makes it the only
            // path by which a community key reaches the XML, and it dereferences CommunityKey
            // directly inside.
            if (key.IsInCommunity()) {
                XElement communityKeyXml = new XElement("CommunityKey");
                communityKeyXml.SetValue("Instance", key.CommunityKey.Instance);
                communityKeyXml.SetValue("InstanceId", key.CommunityKey.InstanceId);
                communityKeyXml.SetValue("PartitionId", key.CommunityKey.PartitionId);
                communityKeyXml.SetValue("Id", key.CommunityKey.Id);
                communityKeyXml.SetValue("DomainKey", key.CommunityKey.DomainKey);
                keyXml.Add(communityKeyXml);
            }
        }
    }
}
