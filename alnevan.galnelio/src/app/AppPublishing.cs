/*
 * Holds an app's publishing settings: product and visibility type, availability, price, renewal
 * period, display order, product info, pricing tiers and options, cultures, licensing, and test
 * and release status. The default constructor sets up a private, unavailable app product at zero
 * price with empty nested objects. The copy constructor builds an independent copy by cloning each
 * nested object and each list element through its own copy constructor.
 */
using alnevan.galnelio.culture;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace alnevan.galnelio.app
{
    public class AppPublishing
    {
        /// <summary>
        /// Backing fields for the properties below. The constructors go through the properties
        /// rather than these fields.
        /// </summary>
        private ProductType _productType;
        private VisibilityType _visibilityType;
        private Boolean _isAvailable;
        private String _availabilityText;
        private Boolean _supportsStandalone;
        private Decimal _unitPrice;
        private ProductPriceType _priceType;
        private Int64 _renewalPeriod;
        private String _publisherKey;
        private Int64 _displayOrder;
        private ProductInfo _info;
        private List<ProductPricingTier> _pricingTiers;
        private ProductPricingOptions _pricingOptions;
        private CultureCollection _cultures;
        private AppLicensing _licensing;
        private String _testStatus;
        private ReleaseStatus _releaseStatus;

        public ProductType ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }

        public VisibilityType VisibilityType
        {
            get { return _visibilityType; }
            set { _visibilityType = value; }
        }

        public Boolean IsAvailable
        {
            get { return _isAvailable; }
            set { _isAvailable = value; }
        }

        public String AvailabilityText
        {
            get { return _availabilityText; }
            set { _availabilityText = value; }
        }

        public Boolean SupportsStandalone
        {
            get { return _supportsStandalone; }
            set { _supportsStandalone = value; }
        }

        public Decimal UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }

        public ProductPriceType PriceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }

        public Int64 RenewalPeriod
        {
            get { return _renewalPeriod; }
            set { _renewalPeriod = value; }
        }

        public String PublisherKey
        {
            get { return _publisherKey; }
            set { _publisherKey = value; }
        }

        public Int64 DisplayOrder
        {
            get { return _displayOrder; }
            set { _displayOrder = value; }
        }

        public ProductInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public List<ProductPricingTier> PricingTiers
        {
            get { return _pricingTiers; }
            set { _pricingTiers = value; }
        }

        public ProductPricingOptions PricingOptions
        {
            get { return _pricingOptions; }
            set { _pricingOptions = value; }
        }

        public CultureCollection Cultures
        {
            get { return _cultures; }
            set { _cultures = value; }
        }

        public AppLicensing Licensing
        {
            get { return _licensing; }
            set { _licensing = value; }
        }

        /// <summary>
        /// Tag is the one auto-implemented property, and the copy constructor copies it along with
        /// the scalar values.
        /// </summary>
        public String Tag { get; set; }

        public String TestStatus
        {
            get { return _testStatus; }
            set { _testStatus = value; }
        }

        public ReleaseStatus ReleaseStatus
        {
            get { return _releaseStatus; }
            set { _releaseStatus = value; }
        }

        /// <summary>
        /// Inside this class, ProductType and VisibilityType name the properties, so the enum types
        /// are reached through the app namespace prefix. Licensing, PriceType, RenewalPeriod,
        /// PublisherKey, DisplayOrder, AvailabilityText, TestStatus, ReleaseStatus and Tag keep
        /// their type defaults, so Licensing is null until set.
        /// </summary>
        public AppPublishing()
        {
            ProductType = app.ProductType.App;
            VisibilityType = app.VisibilityType.Private;
            IsAvailable = false;
            SupportsStandalone = false;
            UnitPrice = Decimal.Zero;
            Info = new ProductInfo();
            PricingTiers = new List<ProductPricingTier>();
            PricingOptions = new ProductPricingOptions();
            Cultures = new CultureCollection();
        }

        /// <summary>
        /// Copies the scalar values first, then rebuilds each nested object so the copy shares none
        /// of them with the source. The source itself must be non-null.
        /// </summary>
        public AppPublishing(AppPublishing appPublishing)
        {
            ProductType = appPublishing.ProductType;
            VisibilityType = appPublishing.VisibilityType;
            IsAvailable = appPublishing.IsAvailable;
            AvailabilityText = appPublishing.AvailabilityText;
            SupportsStandalone = appPublishing.SupportsStandalone;
            UnitPrice = appPublishing.UnitPrice;
            PriceType = appPublishing.PriceType;
            RenewalPeriod = appPublishing.RenewalPeriod;
            PublisherKey = appPublishing.PublisherKey;
            DisplayOrder = appPublishing.DisplayOrder;
            TestStatus = appPublishing.TestStatus;
            ReleaseStatus = appPublishing.ReleaseStatus;
            Tag = appPublishing.Tag;

            // A missing Info becomes an empty ProductInfo rather than null, matching what the
            // default constructor gives.
            if (appPublishing.Info != null)
            {
                Info = new ProductInfo(appPublishing.Info);
            }
            else
            {
                Info = new ProductInfo();
            }

            // Each tier is cloned on its own. A source with two tiers gives two new tier objects,
            // and a null tier list gives an empty one.
            PricingTiers = new List<ProductPricingTier>();
            if (appPublishing.PricingTiers != null)
            {
                foreach (ProductPricingTier tier in appPublishing.PricingTiers)
                {
                    PricingTiers.Add(new ProductPricingTier(tier));
                }
            }

            // Null options and cultures become fresh empty objects, as in the default constructor.
            PricingOptions = appPublishing.PricingOptions == null ? new ProductPricingOptions() : new ProductPricingOptions(appPublishing.PricingOptions);

            Cultures = appPublishing.Cultures == null ? new CultureCollection() : new CultureCollection(appPublishing.Cultures);

            // Licensing alone keeps null as null, so code reading the copy must still check it
            // before use.
            Licensing = appPublishing.Licensing == null ? null : new AppLicensing(appPublishing.Licensing);
        }
    }
}
