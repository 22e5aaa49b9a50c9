/*
 * Named list of ProductVersionImage, used for ProductVersion.Images.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [CollectionDataContract]
    public class ProductVersionImages : List<ProductVersionImage>
    {
        public ProductVersionImages()
            : base()
        {
        }

        /// <summary>
        /// Copies the given images into the new list; the image objects themselves are shared with
        /// the source, not cloned.
        /// </summary>
        public ProductVersionImages(IEnumerable<ProductVersionImage> productVersionImages)
            : base(productVersionImages)
        {
        }
    }
}
