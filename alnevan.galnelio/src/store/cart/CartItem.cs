/*
 * Defines one cart line and CartItems, the list type a cart serializes its lines as. A line holds
 * product references, quantity, unit and renewal prices, and accounting identifiers.
 */
using alnevan.galnelio.store.product;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.cart
{
    /// <summary>
    /// CollectionDataContract makes the list serialize as a plain sequence of CartItem entries
    /// rather than as an object with members.
    /// </summary>
    [KnownType(typeof(CartItem))]
    [CollectionDataContract]
    public class CartItems : List<CartItem> { }

    [DataContract]
    public class CartItem
    {
        public CartItem() {}

        /// <summary>
        /// Copies every property of the source by assignment, twelve in all. A property added later
        /// must also be copied here, or copies will leave it at its default. A null source throws a
        /// NullReferenceException.
        /// </summary>
        public CartItem(CartItem cartItem) {
            CartId = cartItem.CartId;
            Id = cartItem.Id;
            Product = cartItem.Product;
            ProductAccountingIdentifier = cartItem.ProductAccountingIdentifier;
            ProductId = cartItem.ProductId;
            ProductRenewalAccountingIdentifier =
              cartItem.ProductRenewalAccountingIdentifier;
            ProductVersion = cartItem.ProductVersion;
            PricingOption = cartItem.PricingOption;
            Quantity = cartItem.Quantity;
            RenewalPrice = cartItem.RenewalPrice;
            UnitPrice = cartItem.UnitPrice;
            Metadata = cartItem.Metadata;
        }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long CartId { get; set; }

        [DataMember]
        public long ProductId { get; set; }

        [DataMember]
        public Product Product { get; set; }

        [DataMember]
        public ProductVersion ProductVersion { get; set; }

        [DataMember]
        public ProductVersionMetadata Metadata { get; set; }

        [DataMember]
        public long Quantity { get; set; }

        [DataMember]
        public decimal UnitPrice { get; set; }

        [DataMember]
        public decimal RenewalPrice { get; set; }

        [DataMember]
        public string ProductAccountingIdentifier { get; set; }

        [DataMember]
        public string ProductRenewalAccountingIdentifier { get; set; }

        [DataMember]
        public string PricingOption { get; set; }
    }
}
