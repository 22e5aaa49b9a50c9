/*
 * Named list of tiers, used for Product.TieredAccountingIdentifiers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [CollectionDataContract]
    public class ProductTieredAccountingIdentifiers : List<ProductTieredAccountingIdentifier>
    {
        public ProductTieredAccountingIdentifiers()
            : base()
        {
        }

        /// <summary>
        /// Copies the given tiers into the new list in enumeration order, and the list does not
        /// follow later changes to the source; a null sequence makes List throw
        /// ArgumentNullException.
        /// </summary>
        public ProductTieredAccountingIdentifiers(IEnumerable<ProductTieredAccountingIdentifier> productTieredAccountingIdentifiers)
            : base(productTieredAccountingIdentifiers)
        {
        }
    }
}
