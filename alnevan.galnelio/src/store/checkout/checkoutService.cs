using alnevan.galnelio.store.cart;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using alnevan.galnelio.store.billing;

namespace alnevan.galnelio.store.checkout {

    /// <summary>
    /// This interface provides the methods to support accounting functions.
    /// </summary>
    public interface ICheckoutService : IDisposable {

        /// <summary>
        /// This takes a checkout Company object, and creates one in accounting, or updates the existing one.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="name">The name of the company.</param>
        /// <param name="domainKey">This is the domain key of the company.</param>
        /// <param name="country">This is the country of the company's address.</param>
        /// <param name="city">This is the city of the company's address.</param>
        /// <param name="stateProvince">This is the state or province of the company's address.</param>
        /// <param name="postalCode">This is the postal code of the company's address.</param>
        /// <returns>Returns a CreateCompanyServiceResult object that contains information about the
        /// results of a CreateCompany call.</returns>
        CreateCompanyServiceResult CreateCompany(long version, string name, string country, string city,
                                                 string stateProvince, string postalCode, string domainKey);

        /// <summary>
        /// This takes a checkout Company object, and creates one in accounting, or updates the existing one.
        /// </summary>
        /// <param name="identifier">This is the identifier that identifies the company.</param>
        /// <param name="version">The version.</param>
        /// <param name="name">The name of the company.</param>
        /// <param name="country">This is the country of the company's address.</param>
        /// <param name="city">This is the city of the company's address.</param>
        /// <param name="stateProvince">This is the state or province of the company's address.</param>
        /// <param name="postalCode">This is the postal code of the company's address.</param>
        /// <param name="domainKey">This is the domain key of the company.</param>
        /// <returns> Returns a CheckoutServiceResult object that contains information about the results of
        /// the UpdateCompany call.</returns>
        CheckoutServiceResult UpdateCompany(string identifier, long version, string name, string country,
                                   string city, string stateProvince, string postalCode, string domainKey);

        /// <summary>
        /// This takes a checkout Customer object, and creates one in accounting.
        /// </summary>
        /// <param name="companyIdentifier">This is the identifier that identifies the company.</param>
        /// <param name="version">The version.</param>
        /// <param name="firstName">The first name of the customer being created.</param>
        /// <param name="lastName">The last name of the customer being created.</param>
        /// <param name="emailAddress">The email address of the customer being created.</param>
        /// <param name="state">The state of the company.</param>
        /// <param name="city">The city of the company.</param>
        /// <param name="zip">The zip code of the company.</param>
        /// <returns>Returns a CreateCustomerServiceResult object that contains the result of the CreateCustomer
        /// call.</returns>
        CreateCustomerServiceResult CreateCustomer(string companyIdentifier, long version, 
                                                   string firstName, string lastName, string emailAddress,
                                                   string city, string state, string zip);

        /// <summary>
        /// This takes a checkout Customer object, and sends the street, and zipcode to accounting to update
        /// the customer's billing address.
        /// </summary>
        /// <param name="identifier">This is the identifier that identifies the company.</param>
        /// <param name="street">The first line of the address of the customer being updated.</param>
        /// <param name="city">The city.</param>
        /// <param name="state">The State.</param>
        /// <param name="zip">The zip code.</param>
        /// <param name="country">The country.</param>
        /// <returns>Returns a CheckoutServiceResult object that contains the information about the results of the
        /// Update call.</returns>
        CheckoutServiceResult UpdateCustomerBillingAddress(string identifier, string street , string city,
                                                           string state, string zip, string country );

        ///<summary>
        /// This checks out the cart in accounting.
        ///</summary>
        ///<param name="companyIdentifier">This is the identifier that is used by accounting to identify 
        ///the company.</param>
        ///<param name="contactEmail">The email address of the contact.</param>
        ///<param name="cart">This is the cart object that contains all of the products.</param>
        ///<returns>Returns a CheckoutCartServiceResult object that contains the results of the CheckoutCart call.
        ///</returns>
        CheckoutCartServiceResult CheckoutCart(string companyIdentifier, string contactEmail, Cart cart);

        /// <summary>
        /// This checks out the cart in accounting.
        /// </summary>
        /// <param name="companyIdentifier">This is the identifier that is used by accounting to identify the 
        /// company.</param>
        /// <param name="contactEmail">The email address of the contact.</param>
        /// <param name="cart">This is the cart object that contains all of the products.</param>
        /// <param name="billingInfo">BillingInfo Object that contains the billing address and other info 
        /// for the purchase.</param>
        /// <returns>Returns a CheckoutCartServiceResult object that contains the results of the CheckoutCart call.
        /// </returns>
        CheckoutCartServiceResult CheckoutCart(string companyIdentifier, string contactEmail, Cart cart,
                                               BillingInfo billingInfo);

        /// <summary>
        /// This updates the order with the payment info.
        /// </summary>
        /// <param name="orderIdentifier">This is the identifier that is used by accounting to identify 
        /// the order.</param>
        /// <param name="billingInfo">BillingInfo Object that contains the credit card number and name.</param>
        /// <returns>Returns a UpdateOrderServiceResult object that contains results of the Update Order call. 
        /// </returns>
        UpdateOrderServiceResult UpdateOrder(string orderIdentifier, BillingInfo billingInfo);
		
        /// <summary>
        /// This submits the order to accounting.
        /// </summary>
        /// <param name="checkoutOrder">The order object to submit.</param>
        /// <returns>Returns a SubmitOrderServiceResult object that contains the results of the SubmitOrder call. 
        /// </returns>
        SubmitOrderServiceResult SubmitOrder(CheckoutOrder checkoutOrder);
        
        /// <summary>
        /// This gets a list of pending invoices that need an update to accounting.
        /// </summary>
        /// <returns>Returns a PendingInvoicesServiceResult object that contains the results of the
        /// GetPendingInvoices call.</returns>
        PendingInvoicesServiceResult GetPendingInvoices();
        
        /// <summary>
        /// This sets a list of pending invoices that need to be mark as processed.
        /// </summary>
        /// <param name="pendingInvoices">The invoices to mark as processed.</param>
        /// <returns>Returns a CheckoutServiceResult object that contains the results of the 
        /// SetPendingInvoicesProcessed call.</returns>
        CheckoutServiceResult SetPendingInvoicesProcessed(IEnumerable<PendingInvoice> pendingInvoices);

        /// <summary>
        /// This searches for a company in accounting by the domain key and returns the identifier that is
        /// used by accounting to identify the company.
        /// </summary>
        /// <param name="domainKey"> The domainkey that we would like to searh for in accounting.</param>
        /// <returns>Returns the identifier of the company or null if there is none.</returns>
        string SearchCompanyByDomainKey(string domainKey);
	}

    /// <summary>
    /// Enum that indicates the type of redirect.
    /// </summary>
    [DataContract]
    public enum RedirectType
    {
        /// <summary>
        /// Absolute.
        /// </summary>
        [EnumMember]
        Absolute,
        /// <summary>
        /// Relative.
        /// </summary>
        [EnumMember]
        Relative,
        /// <summary>
        /// Action.
        /// </summary>
        [EnumMember]
        Action
    };

    /// <summary>
    /// Enum that indicates the status of a submit order request sent to accounting.
    /// </summary>
    [DataContract]
    public enum SubmitOrderResultStatus
    {
        /// <summary>
        /// A redirect is pending.
        /// </summary>
        [EnumMember]
        PendingRedirect = 1,
        /// <summary>
        /// The request failed.
        /// </summary>
        [EnumMember]
        Failed = 2
    }

    /// <summary>
    /// Enum service result status values.
    /// </summary>
    [DataContract]
    public enum CheckoutServiceResultStatus 
    {
        /// <summary>
        /// The request succeeded.
        /// </summary>
        [DataMember]
        Succeeded = 0,
        /// <summary>
        /// The request failed.
        /// </summary>
        [DataMember]
        Failed = 1
    };
}
