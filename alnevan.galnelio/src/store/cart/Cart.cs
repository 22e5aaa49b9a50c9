/*
 * Defines the serializable cart and the result returned when a shared cart is created, both as
 * plain property bags.
 */
using alnevan.galnelio.store.billing;
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.cart
{
    /// <summary>
    /// Holds a success flag, error caption and detail, and the created cart's code, creator and
    /// email; it has DataMember attributes but no DataContract attribute.
    /// </summary>
    public class CreateSharedCartResult
    {
        [DataMember]
        public bool SharedCartCreated { get; set; }

        [DataMember]
        public string ErrorCaption { get; set; }

        [DataMember]
        public string ErrorDetail { get; set; }

        [DataMember]
        public string CartCode { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public string Email { get; set; }
    }

    [DataContract]
    public class Cart
    {
        /// <summary>
        /// Items is non-null after construction, but DataContractSerializer does not run
        /// constructors. A deserialized cart whose data lacks Items therefore has null there.
        /// </summary>
        public Cart()
        {
            Items = new CartItems();
        }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public CartItems Items { get; set; }

        [DataMember]
        public CartStatus Status { get; set; }

        [DataMember]
        public DateTime Created { get; set; }

        [DataMember]
        public long YearMultiplier { get; set; }

        [DataMember]
        public string CartCode { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }
    }
}
