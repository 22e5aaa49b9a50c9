/*
 * Defines the results passed between checkout service calls and their callers. Each service-side
 * result derives from CheckoutServiceResult and has two constructors. The success constructor
 * leaves Status at Succeeded and sets its payload; the error constructor stores a
 * CheckoutServiceError and sets Status to Failed. The DataContract classes are the serializable
 * shapes, carrying status, redirect target, error text and the CheckoutOrder with its items.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.checkout
{
    /// <summary>
    /// Status and Error have protected setters, so only the constructors here and in subclasses set
    /// them.
    /// </summary>
    public class CheckoutServiceResult
    {
        public CheckoutServiceResultStatus Status { get; protected set; }
        public CheckoutServiceError Error { get; protected set; }

        /// <summary>
        /// Success is the default, and Error stays null.
        /// </summary>
        public CheckoutServiceResult()
        {
            Status = CheckoutServiceResultStatus.Succeeded;
        }

        /// <summary>
        /// Any result built from an error is Failed, so callers can branch on Status and then read
        /// Error.
        /// </summary>
        public CheckoutServiceResult(CheckoutServiceError error)
        {
            this.Error = error;
            this.Status = CheckoutServiceResultStatus.Failed;
        }
    }

    /// <summary>
    /// Pairs a numeric code with a message; both are fixed at construction because their setters
    /// are protected.
    /// </summary>
    public class CheckoutServiceError
    {
        public int ErrorCode { get; protected set; }
        public string Message { get; protected set; }

        public CheckoutServiceError(int errorCode, string message)
        {
            this.ErrorCode = errorCode;
            this.Message = message;
        }
    }

    /// <summary>
    /// Carries only a message; no code or inner exception is passed to the base.
    /// </summary>
    public class CheckoutException : Exception {        
        public CheckoutException(string message)
            : base(message) {}
    }

    public class CreateProductServiceResult : CheckoutServiceResult
    {
        public string AccountingIdentifier { get; protected set; }

        /// <summary>
        /// Chains implicitly to the parameterless base constructor, so the result is Succeeded and
        /// carries the given identifier.
        /// </summary>
        public CreateProductServiceResult(string accountingIdentifier)
        {
            this.AccountingIdentifier = accountingIdentifier;
        }

        public CreateProductServiceResult(CheckoutServiceError error) : 
            base(error)
        {
        }
    }


    public class CreateCustomerServiceResult : CheckoutServiceResult
    {
        public string AccountingIdentifier { get; protected set; }

        public CreateCustomerServiceResult(string accountingIdentifier)
        {
            this.AccountingIdentifier = accountingIdentifier;
        }

        public CreateCustomerServiceResult(CheckoutServiceError error) :
            base(error)
        {
        }
    }

    public class CreateCompanyServiceResult : CheckoutServiceResult
    {
        public string AccountingIdentifier { get; protected set; }

        public CreateCompanyServiceResult(string accountingIdentifier)
        {
            this.AccountingIdentifier = accountingIdentifier;
        }

        public CreateCompanyServiceResult(CheckoutServiceError error) :
            base(error)
        {
        }
    }


    /// <summary>
    /// On success it carries a redirect URL and type. Order has a public setter that neither
    /// constructor sets, so the caller assigns it.
    /// </summary>
    public class UpdateOrderServiceResult : CheckoutServiceResult
    {
        public string RedirectUrl { get; protected set; }

        public RedirectType RedirectType { get; set; }

        public CheckoutOrder Order { get; set; }

        public UpdateOrderServiceResult(string redirectUrl, RedirectType redirectType)            
        {
            this.RedirectUrl = redirectUrl;
            this.RedirectType = redirectType;
        }

        public UpdateOrderServiceResult(CheckoutServiceError error) :
            base(error)
        {
        }
    }

    public class SubmitOrderServiceResult : CheckoutServiceResult
    {
        public string RedirectUrl { get; protected set; }

        public RedirectType RedirectType { get; set; }

        public SubmitOrderServiceResult(string redirectUrl, RedirectType redirectType)
        {
            this.RedirectUrl = redirectUrl;
            this.RedirectType = redirectType;
        }

        public SubmitOrderServiceResult(CheckoutServiceError error) :
            base(error)
        {
        }
    }

    /// <summary>
    /// Serializable form of a submit outcome, with error text as a string instead of a
    /// CheckoutServiceError.
    /// </summary>
    [DataContract]
    public class SubmitOrderResult
    {
        [DataMember]
        public SubmitOrderResultStatus Status { get; set; }

        [DataMember]
        public String RedirectUrl { get; set; }

        [DataMember]
        public RedirectType RedirectType { get; set; }

        [DataMember]
        public String ErrorMessage { get; set; }
    }

    /// <summary>
    /// Has the same members as SubmitOrderResult plus the order; its status also uses
    /// SubmitOrderResultStatus.
    /// </summary>
    [DataContract]
    public class UpdateOrderResult
    {
        [DataMember]
        public SubmitOrderResultStatus Status { get; set; }

        [DataMember]
        public String RedirectUrl { get; set; }

        [DataMember]
        public RedirectType RedirectType { get; set; }

        [DataMember]
        public String ErrorMessage { get; set; }

        [DataMember]
        public CheckoutOrder Order { get; set; }
    }

    /// <summary>
    /// As with UpdateOrderServiceResult, Order is assigned after construction.
    /// </summary>
    public class CheckoutCartServiceResult : CheckoutServiceResult
    {
        public string RedirectUrl { get; protected set; }

        public RedirectType RedirectType { get; set; }

        public CheckoutOrder Order { get; set; }

        public CheckoutCartServiceResult(string redirectUrl, RedirectType redirectType)
        {
            this.RedirectUrl = redirectUrl;
            this.RedirectType = redirectType;
        }

        public CheckoutCartServiceResult(CheckoutServiceError error) :
            base(error)
        {
        }
    }

    /// <summary>
    /// Serializable checkout outcome that also carries the cart identifier alongside the order.
    /// </summary>
    [DataContract]
    public class CheckoutResult
    {
        [DataMember]
        public CheckoutResultStatus Status { get; set; }

        [DataMember]
        public String RedirectUrl { get; set; }

        [DataMember]
        public RedirectType RedirectType { get; set; }

        [DataMember]
        public String ErrorMessage { get; set; }

        [DataMember]
        public CheckoutOrder Order { get; set; }

        [DataMember]
        public string CartIdentifier { get; set; }
    }

    [DataContract]
    public class CheckoutOrder
    {
        [DataMember]
        public string AccountingIdentifier { get; set; }
        
        [DataMember]
        public string PersonalDomainKey { get; set; }

        [DataMember]
        public string CompanyDomainKey { get; set; }

        [DataMember]
        public string CartIdentifier { get; set; }

        [DataMember]
        public alnevan.galnelio.store.billing.BillingInfo BillingInfo { get; set; }

        [DataMember]
        public IList<CheckoutOrderItem> Items { get; set; }

        [DataMember]
        public string CardType { get; set; }

        /// <summary>
        /// Derived from CardType and not a DataMember, so it is not serialized. Codes 3, 4, 5 and 6
        /// map to names; any other value, null included, gives an empty string. For example,
        /// CardType "5" gives Visa and "7" gives "".
        /// </summary>
        public String CardTypeName
        {
            get
            {
                if (CardType == "3")
                {
                    return "Discover";
                }
                if (CardType == "4")
                {
                    return "MasterCard";
                }
                if (CardType == "5")
                {
                    return "Visa";
                }
                if (CardType == "6")
                {
                    return "American Express";
                }
                return "";
            }
        }

        [DataMember]
        public string CartCode { get; set; }        

        [DataMember]
        public string CardNumber { get; set; }

        /// <summary>
        /// Holds the expiration as a single DateTime, whereas BillingInfo keeps the month and year
        /// as separate longs.
        /// </summary>
        [DataMember]
        public DateTime CardExpiration { get; set; }

        [DataMember]
        public decimal TaxAmount { get; set; }

        [DataMember]
        public decimal TaxRate { get; set; }

        [DataMember]
        public decimal SubTotal { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public long YearMultiplier { get; set; }

    }

    [DataContract]
    public class CheckoutOrderItem
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int Quantity { get; set; }

        [DataMember]
        public decimal Rate { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public app.ProductPriceType PriceType { get; set; }


    }

    /// <summary>
    /// On success it holds the list passed in, by reference.
    /// </summary>
    public class PendingInvoicesServiceResult : CheckoutServiceResult
    {
        public List<PendingInvoice> PendingInvoices { get; protected set; }

        public PendingInvoicesServiceResult(List<PendingInvoice> pendingInvoices)
        {
            this.PendingInvoices = pendingInvoices;
        }

        public PendingInvoicesServiceResult(CheckoutServiceError error) :
            base(error)
        {
        }
    }

    /// <summary>
    /// Only a success constructor exists, and Version can be set only from this class or a
    /// subclass.
    /// </summary>
    public class CurrentVersionServiceResult : CheckoutServiceResult
    {
        public long Version { get; protected set; }

        public CurrentVersionServiceResult()
        {
        }
    }

    [DataContract]
    public class InstallStatus
    {
        [DataMember]
        public bool HadInstalls { get; set; }

        [DataMember]        
        public bool InstallsComplete { get; set; }
    }

    public class PendingInvoice
    {
        public long PendingInvoiceId { get; set; }
        public string CompanyIdentifier { get; set; }
        public string CustomerIdentifier { get; set; }
        public string Identifier { get; set; }
        public long YearMultiplier { get; set; }
        public string CartCode { get; set; }
        public List<PendingInvoiceItem> Items { get; set; }

        /// <summary>
        /// Starts with an empty identifier and an empty item list, so items can be added without a
        /// null check.
        /// </summary>
        public PendingInvoice()
        {
            this.Identifier = String.Empty;
            this.Items = new List<PendingInvoiceItem>();
        }
    }

    /// <summary>
    /// A line of a pending invoice, linked to it by PendingInvoiceId.
    /// </summary>
    public class PendingInvoiceItem
    {
        public long PendingInvoiceItemId { get; set; }
        public long PendingInvoiceId { get; set; }
        public string ProductIdentifier { get; set; }
        public long Quantity { get; set; }
    }
}
