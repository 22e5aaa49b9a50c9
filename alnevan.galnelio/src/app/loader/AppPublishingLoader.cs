/*
 * Converts an AppPublishing to and from its XML element. Read fills the scalar pricing and release
 * fields, then the optional product info, pricing tiers, pricing options, cultures and licensing.
 * ProductInfo is delegated to ProductInfoLoader, cultures to CultureLoader and licensing to
 * AppLicensingLoader. Tiers and options are built inline from their child elements and appended to
 * collections the AppPublishing already holds. Write mirrors this order, skips empty collections,
 * and passes read-side defaults such as 12 for RenewalPeriod and Alpha for ReleaseStatus as the
 * write-side default values.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.license;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.culture.loader;

namespace alnevan.galnelio.app.loader
{
  /// <summary>
  /// Loader for transferring data to/from the AppPublishing object and xml schema
  /// </summary>
  public class AppPublishingLoader : LoaderBase<AppPublishing>
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public AppPublishingLoader()
      : base("AppPublishing", "AppPublishing")
    { }

    /// <summary>
    /// Creates an AppPublishing instance based on the specified 
    /// XML document.
    /// </summary>
    protected override void createFromXml(XElement appPublishingXml, AppPublishing appPublishing)
    {
      // ProductType
      appPublishing.ProductType = appPublishingXml.GetEnum<ProductType>("ProductType", ProductType.App);

      // VisibilityType
      appPublishing.VisibilityType = appPublishingXml.GetEnum<VisibilityType>("VisibilityType", VisibilityType.Private);

      // IsAvailable
      appPublishing.IsAvailable = appPublishingXml.GetBool(AppPublishingXml.IsAvailable);

      // AvailabilityText
      appPublishing.AvailabilityText = appPublishingXml.GetString(AppPublishingXml.AvailabilityText);

      // SSA
      appPublishing.SupportsStandalone = appPublishingXml.GetBool(AppPublishingXml.SupportsStandalone);

      // UnitPrice is read with no explicit default. createXml pairs it with decimal.Zero as its
      // default value.
      appPublishing.UnitPrice = appPublishingXml.GetDecimal(AppPublishingXml.UnitPrice);
      // RenewalPeriod defaults to 12 when absent; createXml omits it only when it is 12.
      appPublishing.RenewalPeriod = appPublishingXml.GetLong(AppPublishingXml.RenewalPeriod, 12);
      // PublisherKey, TestStatus and Tag are plain strings with no default argument.
      appPublishing.PublisherKey = appPublishingXml.GetString(AppPublishingXml.PublisherKey);
      // A missing or unparsed PriceType falls back to Renewal, while createXml always writes
      // PriceType as a string without a default.
      appPublishing.PriceType = appPublishingXml.GetEnum<ProductPriceType>(AppPublishingXml.PriceType, ProductPriceType.Renewal);
      appPublishing.DisplayOrder = appPublishingXml.GetLong(AppPublishingXml.DisplayOrder);
      appPublishing.TestStatus = appPublishingXml.GetString(AppPublishingXml.TestStatus);
      // The Alpha fallback here matches the ReleaseStatus.Alpha default passed when writing, so
      // both directions agree on the value used for a missing field.
      appPublishing.ReleaseStatus = appPublishingXml.GetEnum<ReleaseStatus>(AppPublishingXml.ReleaseStatus, ReleaseStatus.Alpha);
      appPublishing.Tag = appPublishingXml.GetString(AppPublishingXml.Tag);

      // ProductInfo
      XElement productInfoXml = appPublishingXml.Element(AppPublishingXml.ProductInfo);
      if (productInfoXml != null)
      {
        // ProductInfoLoader is the only nested loader here built with this loader's Session. The
        // pricing, culture and licensing parts use loaders created with no arguments or no loader
        // at all.
        ProductInfoLoader productInfoLoader = new ProductInfoLoader(this.Session);
        appPublishing.Info = productInfoLoader.CreateFromXml(productInfoXml);
      }

      // PricingTiers
      XElement pricingTiersXml = appPublishingXml.Element(AppPublishingXml.PricingTiers);
      if (pricingTiersXml != null)
      {
        // Each PricingTier child becomes one ProductPricingTier. Tiers are appended in document
        // order to the existing PricingTiers collection, so repeated reads into the same object
        // would accumulate tiers.
        foreach (XElement pricingTierXml in pricingTiersXml.Elements(AppPublishingXml.PricingTier))
        {
          long minimumQuantity = pricingTierXml.GetLong(AppPublishingXml.MinimumQuantity);
          decimal unitPrice = pricingTierXml.GetDecimal(AppPublishingXml.UnitPrice);
          decimal renewalPrice = pricingTierXml.GetDecimal(AppPublishingXml.RenewalPrice);

          ProductPricingTier pricingTier = new ProductPricingTier()
          {
            MinimumQuantity = minimumQuantity,
            UnitPrice = unitPrice,
            RenewalPrice = renewalPrice
          };

          appPublishing.PricingTiers.Add(pricingTier);
        }
      }

      // The headers are set on the existing PricingOptions object, and each PricingOption child
      // appends one option with its label, value and unit price.
      XElement pricingOptionsXml = appPublishingXml.Element(AppPublishingXml.PricingOptions);
      if (pricingOptionsXml != null)
      {
        appPublishing.PricingOptions.LabelHeader = pricingOptionsXml.GetString(AppPublishingXml.LabelHeader);
        appPublishing.PricingOptions.PriceHeader = pricingOptionsXml.GetString(AppPublishingXml.PriceHeader);
        foreach (XElement pricingOptionXml in pricingOptionsXml.Elements(AppPublishingXml.PricingOption))
        {
          string label = pricingOptionXml.GetString(AppPublishingXml.Label);
          string value = pricingOptionXml.GetString(AppPublishingXml.Value);
          decimal unitPrice = pricingOptionXml.GetDecimal(AppPublishingXml.UnitPrice);

          ProductPricingOption pricingOption = new ProductPricingOption()
          { 
            Label = label,
            Value = value,
            UnitPrice = unitPrice
          };

          appPublishing.PricingOptions.Options.Add(pricingOption);
        }
      }
      
      // Cultures
      XElement culturesXml = appPublishingXml.Element(AppPublishingXml.Cultures);
      if (culturesXml != null)
      {
        // CultureLoader returns the whole list object, which replaces Cultures. On write the list
        // is emitted only when its inner Cultures collection has entries.
        CultureLoader cultureLoader = new CultureLoader();
        appPublishing.Cultures = cultureLoader.CreateListFromXml(culturesXml);
      }

      // License Requirements
      XElement licensingXml = appPublishingXml.Element(AppPublishingXml.Licensing);
      // Licensing is read only when its element exists. AppLicensingLoader fills Apps with one Ref
      // per App child of an Apps element.
      if (licensingXml != null)
      {
        AppLicensingLoader appLicensingLoader = new AppLicensingLoader();
        // Licensing is read from the element named by AppPublishingXml.Licensing, which must match the name
        // passed to CreateXml on write.
        appPublishing.Licensing = appLicensingLoader.CreateFromXml(licensingXml);
      }
    }

    /// <summary>
    /// Creates an XML document based on the specified AppPublishing instance.
    /// </summary>
    protected override void createXml(AppPublishing appPublishing, XElement appPublishingXml)
    {
      // ProductType
      appPublishingXml.SetValue("ProductType", appPublishing.ProductType.ToString());

      //VisibilityType
      appPublishingXml.SetValue("VisibilityType", appPublishing.VisibilityType.ToString());

      // IsAvailable
      appPublishingXml.SetValue(AppPublishingXml.IsAvailable, appPublishing.IsAvailable, false);

      // AvailabilityText
      appPublishingXml.SetValue(AppPublishingXml.AvailabilityText, appPublishing.AvailabilityText);

      // SSA
      appPublishingXml.SetValue(AppPublishingXml.SupportsStandalone, appPublishing.SupportsStandalone, false);

      // UnitPrice
      appPublishingXml.SetValue(AppPublishingXml.UnitPrice, appPublishing.UnitPrice, decimal.Zero);

      // PriceType
      appPublishingXml.SetValue(AppPublishingXml.PriceType, appPublishing.PriceType.ToString());

      // RenewalPeriod 
      appPublishingXml.SetValue(AppPublishingXml.RenewalPeriod, appPublishing.RenewalPeriod, 12L);

      // PublisherKey 
      appPublishingXml.SetValue(AppPublishingXml.PublisherKey, appPublishing.PublisherKey);

      // DisplayOrder 
      appPublishingXml.SetValue(AppPublishingXml.DisplayOrder, appPublishing.DisplayOrder, 0L);

      // TestStatus 
      appPublishingXml.SetValue(AppPublishingXml.TestStatus, appPublishing.TestStatus);

      // ReleaseStatus
      appPublishingXml.SetValue(AppPublishingXml.ReleaseStatus, appPublishing.ReleaseStatus, ReleaseStatus.Alpha);

      // Tag 
      appPublishingXml.SetValue(AppPublishingXml.Tag, appPublishing.Tag);

      // ProductInfo
      if (appPublishing.Info != null)
      {
        // ProductInfo is written right after the scalar fields, in the same position it is read.
        ProductInfoLoader productInfoLoader = new ProductInfoLoader(this.Session);
        appPublishingXml.Add(productInfoLoader.CreateXml(appPublishing.Info));
      }

      // PricingTiers
      if ((appPublishing.PricingTiers != null) && (appPublishing.PricingTiers.Any()))
      {
        // The wrapper is built only when there is at least one tier. Each tier writes
        // MinimumQuantity, UnitPrice and RenewalPrice with zero as the default value for each.
        XElement pricingTiersXml = new XElement(AppPublishingXml.PricingTiers);

        foreach (ProductPricingTier pricingTier in appPublishing.PricingTiers)
        {
          XElement pricingTierXml = new XElement(AppPublishingXml.PricingTier);
          
          pricingTierXml.SetValue(AppPublishingXml.MinimumQuantity, pricingTier.MinimumQuantity, 0L);
          pricingTierXml.SetValue(AppPublishingXml.UnitPrice, pricingTier.UnitPrice, decimal.Zero);
          pricingTierXml.SetValue(AppPublishingXml.RenewalPrice, pricingTier.RenewalPrice, decimal.Zero);

          pricingTiersXml.Add(pricingTierXml);
        }

        appPublishingXml.Add(pricingTiersXml);
      }

      // Options.Any() gates the whole section, so a PricingOptions with LabelHeader or PriceHeader
      // set but no options writes nothing, and the headers are lost on a round trip.
      if ((appPublishing.PricingOptions != null) && (appPublishing.PricingOptions.Options.Any()))
      {
        XElement pricingOptionsXml = new XElement(AppPublishingXml.PricingOptions);
        pricingOptionsXml.SetValue(AppPublishingXml.LabelHeader, appPublishing.PricingOptions.LabelHeader);
        pricingOptionsXml.SetValue(AppPublishingXml.PriceHeader, appPublishing.PricingOptions.PriceHeader);

        foreach (ProductPricingOption pricingOption in appPublishing.PricingOptions.Options)
        {
          XElement pricingOptionXml = new XElement(AppPublishingXml.PricingOption);

          pricingOptionXml.SetValue(AppPublishingXml.Label, pricingOption.Label);
          pricingOptionXml.SetValue(AppPublishingXml.Value, pricingOption.Value);
          pricingOptionXml.SetValue(AppPublishingXml.UnitPrice, pricingOption.UnitPrice, decimal.Zero);

          pricingOptionsXml.Add(pricingOptionXml);
        }

        appPublishingXml.Add(pricingOptionsXml);
      }

      // Cultures
      if (appPublishing.Cultures != null && appPublishing.Cultures.Cultures.Any())
      {
        // The check reads Cultures.Cultures, so the list object must be non-null before its inner
        // collection is tested. The && short-circuit guarantees that order.
        CultureLoader cultureLoader = new CultureLoader();
        appPublishingXml.Add(cultureLoader.CreateListXml(appPublishing.Cultures));
      }

      // Licensing Requirements
      if (appPublishing.Licensing != null)
      {
        AppLicensingLoader appLicensingLoader = new AppLicensingLoader();
        // Licensing is written whenever the object exists, even when its Apps list is empty. In
        // that case AppLicensingLoader adds no Apps child, and the element is empty.
        appPublishingXml.Add(appLicensingLoader.CreateXml(appPublishing.Licensing, AppPublishingXml.Licensing));
      }
    }
  }
}
