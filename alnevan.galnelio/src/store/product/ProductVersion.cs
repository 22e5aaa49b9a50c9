/*
 * Serializable record of one published version of a product. It holds names and labels, version
 * number and label, descriptions, publish date, list price, product XML, availability, and lists
 * of images, points, languages and categories. ProductInfo.CurrentVersion and
 * InvoiceItem.ProductVersion each carry one of these.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductVersion
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public long ProductId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Extends { get; set; }
        [DataMember]
        public string Label { get; set; }
        /// <summary>
        /// Numeric version kept beside the free-text VersionLabel; ProductVersionMetadata holds the
        /// same pair.
        /// </summary>
        [DataMember]
        public long Version { get; set; }
        [DataMember]
        public string VersionLabel { get; set; }
        [DataMember]
        public bool IsCurrentVersion { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string LongLabel { get; set; }
        [DataMember]
        public string LongDescription { get; set; }
        [DataMember]
        public string PointFooter { get; set; }
        [DataMember]
        public DateTime PublishedDate { get; set; }
        /// <summary>
        /// Decimal keeps the list price free of binary rounding.
        /// </summary>
        [DataMember]
        public decimal LicenseListPrice { get; set; }
        [DataMember]
        public string ProductXml { get; set; }
        [DataMember]
        public ProductVersionImages Images { get; set; }
        [DataMember]
        public ProductVersionPoints Points { get; set; }
        [DataMember]
        public ProductVersionLanguages Languages { get; set; }
        [DataMember]
        public ProductVersionCategories Categories { get; set; }
        [DataMember]
        public bool IsAvailable { get; set; }
        [DataMember]
        public string AvailabilityText { get; set; }

        /// <summary>
        /// All four child lists start empty, not null, so a new version can take images, points,
        /// languages and categories straight away.
        /// </summary>
        public ProductVersion()
        {
            Images = new ProductVersionImages();
            Points = new ProductVersionPoints();
            Languages = new ProductVersionLanguages();
            Categories = new ProductVersionCategories();
        }
    }
}
