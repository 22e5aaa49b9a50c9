/*
 * Carries the inputs ImageFileHelper needs to build an image address: session and domain values,
 * the image reference, two base addresses, and the service version and cluster that choose between
 * the templates.
 */
namespace alnevan.galnelio.image
{
    public class ImageFileRequest
    {
        public string SessionToken { get; set; }

        public string DomainKey { get; set; }

        public string DomainShareId { get; set; }

        public string DomainResourceUri { get; set; }

        public string ImageResourceUri { get; set; }

        /// <summary>
        /// In CreateImageUri, 1 or less selects the legacy template and DomainResourceUri, and a
        /// higher value selects DomainServiceUri.
        /// </summary>
        public int ServiceVersion { get; set; }

        public long Cluster { get; set; }

        public string DomainServiceUri { get; set; }
    }
}
