/*
 * Serializable catalog product. It holds identity, accounting identifier, type and visibility,
 * publisher references, active flag and display order, plus tiered accounting identifiers and a
 * list of versions.
 */
using System;
using System.Runtime.Serialization;
using alnevan.galnelio.app;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class Product
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string AccountingIdentifier { get; set; }
        [DataMember]
        public ProductType Type { get; set; }
        [DataMember]
        public VisibilityType Visibility { get; set; }
        [DataMember]
        public long PublisherDomainId { get; set; }
        [DataMember]
        public string PublisherLabel { get; set; }
        [DataMember]
        public string PublisherKey { get; set; }
        public ProductVersions Versions { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public DateTime LastAccountingPushDate { get; set; }
        [DataMember]
        public long DisplayOrder { get; set; }
        /// <summary>
        /// Per-quantity accounting identifiers; each entry carries the MinimumQuantity its tier
        /// starts at.
        /// </summary>
        [DataMember]
        public ProductTieredAccountingIdentifiers TieredAccountingIdentifiers { get; set; }

        /// <summary>
        /// Both collections start empty rather than null, so a new Product can take tiers or
        /// versions straight away.
        /// </summary>
        public Product()
        {
            TieredAccountingIdentifiers = new ProductTieredAccountingIdentifiers();
            Versions = new ProductVersions();
        }
    }
}
