/*
 * Builds and parses the colon-separated key of a full-text index item,
 * domain:entity:attribute:type with an optional trailing link id.
 */
using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.fulltextindex
{
    public class FullTextIndexItemKey
    {
        public FullTextIndexItemKey()
        {
        }

        /// <summary>
        /// Parses a key such as "7:42:Title:String:9" into DomainId 7, EntityKey.Id 42, attribute
        /// name Title, data type String and LinkId 9. Null, empty or fewer than four parts leave
        /// every property at its default, including a null EntityKey, and a non-numeric id part
        /// makes long.Parse throw.
        /// </summary>
        public FullTextIndexItemKey(string indexItemKey)
        {
            if (String.IsNullOrEmpty(indexItemKey))
            {
                return;
            }

            var indexItemKeyParts = indexItemKey.Split(':');
            if (indexItemKeyParts.Length < 4)
            {
                return;
            }

            this.DomainId = long.Parse(indexItemKeyParts[0]);
            this.EntityKey = new EntityKey { Id = long.Parse(indexItemKeyParts[1]) };
            this.EntityAttributeName = indexItemKeyParts[2];
            this.DataType = indexItemKeyParts[3];

            if (indexItemKeyParts.Length > 4)
            {
                this.LinkId = long.Parse(indexItemKeyParts[4]);
            }
        }

        public long DomainId { get; set; }

        public EntityKey EntityKey { get; set; }
        public long DomainPartitionId { get; set; }
        public string EntityAttributeName { get; set; }
        public string DataType { get; set; }
        public long LinkId { get; set; }
        

        /// <summary>
        /// Reverses the constructor. LinkId is appended only when it is positive, so a key with
        /// LinkId 0 comes out as four parts. DomainPartitionId and the entity's partition are not
        /// part of the key, and EntityKey must be set.
        /// </summary>
        public override string ToString()
        {
            string itemKey = string.Format("{0}:{1}:{2}:{3}",
                                           this.DomainId,
                                           this.EntityKey.Id,
                                           this.EntityAttributeName,
                                           this.DataType);

            if (this.LinkId > 0)
            {
                itemKey = string.Format("{0}:{1}", itemKey, this.LinkId);
            }

            return itemKey;
        }
    }
}
