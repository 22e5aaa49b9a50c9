/*
 * Named list of ProductVersionPoint, used for ProductVersion.Points.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [CollectionDataContract]
    public class ProductVersionPoints : List<ProductVersionPoint>
    {
        public ProductVersionPoints()
            : base()
        {
        }

        /// <summary>
        /// Copies the given points into the new list in enumeration order; the point objects are
        /// shared with the source.
        /// </summary>
        public ProductVersionPoints(IEnumerable<ProductVersionPoint> productVersionPoints)
            : base(productVersionPoints)
        {
        }
    }
}
