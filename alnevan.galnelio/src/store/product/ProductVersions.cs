/*
 * Named list of ProductVersion, used for Product.Versions.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [CollectionDataContract]
    public class ProductVersions : List<ProductVersion>
    {
        public ProductVersions() : base()
        {
        }
    }
}
