/*
 * Wraps the store backend as a set of typed calls. Every public method builds a fresh
 * BackendServiceCall through createCall, naming one remote method. It then attaches its arguments
 * with Query under fixed parameter names, or with Data when it sends a whole object, and ends with
 * Post, typed when a result is read back. The only state is the service URL given to the
 * constructor, which every call shares and nothing changes afterward. Because no other state is
 * kept, calls need no particular order. Carts, company and product lookups, checkout, order
 * updates, publishing, invoicing, license and install queries all take this same path.
 */
using System;
using System.Collections.Generic;

using alnevan.galnelio.store.product;
using alnevan.galnelio.store.cart;
using alnevan.galnelio.store.billing;
using alnevan.galnelio.store.checkout;
using alnevan.galnelio.store.company;
using alnevan.galnelio.backend;
using alnevan.galnelio.license;

namespace alnevan.galnelio.store
{
    public class StoreServiceController
    {
        /// <summary>
        /// Base address handed to every BackendServiceCall; it is set once in the constructor.
        /// </summary>
        private string _serviceUrl;

        public StoreServiceController(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public Cart CreateCart()
        {
            return createCall("CreateCart").Post<Cart>();
        }

        /// <summary>
        /// No argument is checked here; each of the four goes to Query under its own name, and the
        /// reply is read as a CreateSharedCartResult rather than a Cart.
        /// </summary>
        public CreateSharedCartResult CreateSharedCart(string createdBy, string identifier,
                string code, string email)
        {
            return createCall("CreateSharedCart").Query("createdBy", createdBy).
                    Query("identifier", identifier).Query("code", code).
                    Query("email", email).Post<CreateSharedCartResult>();
        }
        public Cart GetCartByCode(string code, string cultureCode)
        {
            return createCall("GetCartByCode").Query("code", code).
                    Query("cultureCode", cultureCode).Post<Cart>();
        }

        public Cart GetCart(string identifier, string cultureCode)
        {
            return createCall("GetCart").Query("identifier", identifier).
                    Query("cultureCode", cultureCode).Post<Cart>();
        }

        /// <summary>
        /// Sends the whole cart as the call's data rather than as query parameters, and reads no
        /// result back.
        /// </summary>
        public void SaveCart(Cart cart)
        {
            createCall("SaveCart").Data<Cart>(cart).Post();
        }

        public Company GetCompanyInfo(string domainKey, string cultureCode)
        {
            return createCall("GetCompanyInfo").Query("domainKey", domainKey).
                    Query("cultureCode", cultureCode).Post<Company>();
        }
        public List<DomainProductInfo> GetProductsForDomain(string domainKey, string cultureCode)
        {
            return createCall("GetProductsForDomain").Query("domainKey", domainKey).
                    Query("cultureCode", cultureCode).Post<List<DomainProductInfo>>();
        }

        public ProductInfo GetProduct(string productName)
        {
            return createCall("GetProduct").Query("productName", productName).Post<ProductInfo>();
        }

        /// <summary>
        /// appName is sent under the parameter name productName, the same key GetProduct uses.
        /// </summary>
        public ProductVersionMetadata GetMetadata(string appName,
                string cultureCode)
        {
            return createCall("GetMetadata").Query("productName", appName).
                    Query("cultureCode", cultureCode).Post<ProductVersionMetadata>();
        }

        public CheckoutResult Checkout(string cartIdentifier, string personalDomainKey, string companyDomainKey)
        {
            return createCall("Checkout").Query("cartIdentifier", cartIdentifier).
                Query("personalDomainKey", personalDomainKey).Query("companyDomainKey", companyDomainKey).Post<CheckoutResult>();
        }

        /// <summary>
        /// Differs from Checkout only in also sending billingInfo as the call's data alongside the
        /// same three query parameters.
        /// </summary>
        public CheckoutResult CheckoutLocal(string cartIdentifier, string personalDomainKey,
                string companyDomainKey, BillingInfo billingInfo)
        {
            return createCall("CheckoutLocal").Query("cartIdentifier", cartIdentifier).
                Query("personalDomainKey", personalDomainKey).Query("companyDomainKey", companyDomainKey).
                Data<BillingInfo>(billingInfo).Post<CheckoutResult>();
        }

        /// <summary>
        /// Reads the reply as a string and lowercases it before comparing, so "true", "True" or
        /// "TRUE" all give true and any other text gives false.
        /// </summary>
        public bool IsDevelopmentCheckout()
        {
            return createCall("IsDevelopmentCheckout").Post<string>().ToLower() == "true";
        }

        public UpdateOrderResult UpdateOrder(string orderIdentifier, BillingInfo billingInfo)
        {
            // The order identifier goes as a query parameter and the billing details as the call's
            // data.
            return createCall("UpdateOrder").Query("orderIdentifier", orderIdentifier).Data<BillingInfo>(billingInfo).Post<UpdateOrderResult>();
        }

        public SubmitOrderResult SubmitOrder(CheckoutOrder order)
        {
            return createCall("SubmitOrder").Data<CheckoutOrder>(order).Post<SubmitOrderResult>();
        }

        public PublishResult Publish(string appXml)
        {
            return createCall("Publish").Data<string>(appXml).Post<PublishResult>();
        }

        /// <summary>
        /// Takes no arguments and reads no result; it only triggers the remote method.
        /// </summary>
        public void ProcessPendingInvoices()
        {
            createCall("ProcessPendingInvoices").Post();
        }

        public List<ProductLicenseInfo> GetProductLicenseInfo(string domainKey, string productName)
        {
            return createCall("GetProductLicenseInfo").Query("domainKey", domainKey).
                Query("productName", productName).Post<List<ProductLicenseInfo>>();
        }

        public InstallStatus GetInstallStatus(string domainKey, string cartIdentifier)
        {
            return createCall("GetInstallStatus").Query("domainKey", domainKey).Query("cartIdentifier", cartIdentifier).Post<InstallStatus>();
        }

        /// <summary>
        /// Every public method starts here, so each request gets its own call object aimed at the
        /// Store service with the shared URL and the given remote method name.
        /// </summary>
        private BackendServiceCall createCall(string method)
        {
            return new BackendServiceCall(_serviceUrl, BackendServiceType.Store, method);
        }
    }
}
