/*
 * Light summary of a product version, with its name, label, version number and version label, plus
 * its app publishing settings and a copy constructor.
 */
using System;
using System.Runtime.Serialization;

using alnevan.galnelio.app;

namespace alnevan.galnelio.store.product
{
    [DataContract]
    public class ProductVersionMetadata
    {
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string Label { get; set; }
        [DataMember]
        public long Version { get; set; }
        [DataMember]
        public string VersionLabel { get; set; }
        [DataMember]
        public AppPublishing AppPublishing { get; set; }

        public ProductVersionMetadata() {}
        /// <summary>
        /// Copies the four scalar fields. It builds a new AppPublishing from the source's only when
        /// one is present, so the copy never shares that object and a null stays null. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public ProductVersionMetadata(ProductVersionMetadata metadata)
        {
            Label = metadata.Label;
            ProductName = metadata.ProductName;
            Version = metadata.Version;
            VersionLabel = metadata.VersionLabel;
            if (metadata.AppPublishing != null)
            {
                AppPublishing= new AppPublishing(metadata.AppPublishing);
            }
        }
    }
}
