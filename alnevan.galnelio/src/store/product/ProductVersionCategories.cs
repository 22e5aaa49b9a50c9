/*
 * Named list of ProductVersionCategory, used for ProductVersion.Categories.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [CollectionDataContract]
    public class ProductVersionCategories : List<ProductVersionCategory>
    {
        public ProductVersionCategories()
            : base()
        {
        }

        /// <summary>
        /// Copies the given categories into the new list in their enumeration order.
        /// </summary>
        public ProductVersionCategories(IEnumerable<ProductVersionCategory> categories)
            : base(categories)
        {
        }
    }
}
