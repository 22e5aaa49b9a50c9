/*
 * Reads and writes a RecordKey as a Key element with three numeric parts and an optional community
 * entity key nested under CommunityKey; the nested key goes to EntityKeyLoader in both directions.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    public class RecordKeyLoader
    {
        public RecordKey CreateFromXml(XElement keyXml)
        {
            var value = new RecordKey
                            {
                                Instance = keyXml.GetLong("Instance"),
                                InstanceId = keyXml.GetLong("InstanceId"),
                                Id = keyXml.GetLong("Id")
                            };

            var communityKeyXml = keyXml.Element("CommunityKey");
            if (communityKeyXml != null)
            {
                // The community key is set only when both CommunityKey and its inner Key element
                // are present; otherwise CommunityKey keeps whatever RecordKey starts with.
                var entityXml = communityKeyXml.Element("Key");

                if (entityXml != null)
                {
                    value.CommunityKey = new EntityKeyLoader().CreateFromXml(entityXml);
                }
            }

            return value;
        }

        public XElement CreateXml(RecordKey key)
        {
            var keyXml = new XElement("Key");

            // Zero is passed as the default value for each of the three parts.
            keyXml.SetValue("Instance", key.Instance, 0L);
            keyXml.SetValue("InstanceId", key.InstanceId, 0L);
            keyXml.SetValue("Id", key.Id, 0L);

            // Whether the community section is written depends on IsInCommunity, not on a check of
            // CommunityKey here.
            if (key.IsInCommunity())
            {
                var community = new XElement("CommunityKey");
                community.Add(new EntityKeyLoader().CreateXml(key.CommunityKey));
                keyXml.Add(community);
            }

            return keyXml;
        }
    }
}
