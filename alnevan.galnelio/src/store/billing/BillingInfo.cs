/*
 * Carries card and address details for a purchase. Data-contract attributes control serialization
 * and data-annotation attributes drive validation.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.store.billing;
using alnevan.galnelio.utility;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using alnevan.galnelio.location;

namespace alnevan.galnelio.store.billing
{
    [DataContract]
    public class BillingInfo 
    {
        /// <summary>
        /// IsRequired makes DataContractSerializer reject input that lacks this member. Required
        /// separately fails validation on a null or empty string, with the message Required.
        /// </summary>
        [DataMember(IsRequired=true)]
        [Required(ErrorMessage="Required")]
        public string Street { get; set; }

        /// <summary>
        /// StringLength(10) caps the value at 10 characters, but only when validation runs.
        /// </summary>
        [DataMember(IsRequired = true)]
        [Required(ErrorMessage="Required")]
        [StringLength (10)]
        public string PostalCode { get; set; }

        /// <summary>
        /// The three state/province fields must be present when deserialized but carry no Required,
        /// so validation accepts them empty.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string StateProvince { get; set; }

        [DataMember(IsRequired = true)]
        public string StateProvince2 { get; set; }

        [DataMember(IsRequired = true)]
        public string StateProvinceOther { get; set; }

        [DataMember(IsRequired = true)]
        [Required(ErrorMessage="Required")]
        public string City { get; set; }

        [DataMember(IsRequired = true)]
        [Required(ErrorMessage="Required")]
        public string Country { get; set; }

        /// <summary>
        /// These lookup lists have no DataMember, so they are not part of the data contract.
        /// </summary>
        public IEnumerable<Country> AlnevanCountries { get; set; }

        public IEnumerable<StateProvince> AlnevanStatesProvinces { get; set; }

        [DataMember(IsRequired = true)]
        [Required(ErrorMessage="Required")]
        public string NameOnCard { get; set; }

        [DataMember(IsRequired = true)]
        [Required(ErrorMessage="Required")]
        public string CardType { get; set; }

        /// <summary>
        /// StringLength(16) makes validation reject a value longer than 16 characters.
        /// </summary>
        [DataMember(IsRequired = true)]
        [Required(ErrorMessage="Required")]
        [StringLength(16)]
        public string CardNumber { get; set; }

        /// <summary>
        /// Range(1, 12) bounds the month, so 0 or 13 fails and 12 passes. Required on a long never
        /// fails because a long cannot be null, which leaves the range check to catch an unset 0.
        /// </summary>
        [DataMember(IsRequired = true)]
        [Required(ErrorMessage = "Required")]
        [Range(1, 12)]
        public long CardExpirationMonth { get; set; }

        /// <summary>
        /// The year has no range check, so any long passes validation.
        /// </summary>
        [DataMember(IsRequired = true)]
        [Required(ErrorMessage="Required")]
        public long CardExpirationYear { get; set; }
    }
}
