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
      appPublishing.IsAvailable = appPublishingXml.GetBool(AppPublishing.Xml_IsAvailable);

      // AvailabilityText
      appPublishing.AvailabilityText = appPublishingXml.GetString(AppPublishing.Xml_AvailabilityText);

      // SSA
      appPublishing.SupportsStandalone = appPublishingXml.GetBool(AppPublishing.Xml_SupportsStandalone);

      // A missing UnitPrice reads as the GetDecimal default, matching the zero default that
      // suppresses it on write.
      appPublishing.UnitPrice = appPublishingXml.GetDecimal(AppPublishing.Xml_UnitPrice);
      // RenewalPeriod defaults to 12 when absent, but createXml omits it only when it is 0, so a
      // stored 0 is dropped and reads back as 12.
      appPublishing.RenewalPeriod = appPublishingXml.GetLong(AppPublishing.Xml_RenewalPeriod, 12);
      appPublishing.PublisherKey = appPublishingXml.GetString(AppPublishing.Xml_PublisherKey);
      // PriceType and ReleaseStatus default to Renewal and Alpha; ReleaseStatus is omitted on
      // write when Alpha, so it round-trips.
      appPublishing.PriceType = appPublishingXml.GetEnum<ProductPriceType>(AppPublishing.Xml_PriceType, ProductPriceType.Renewal);
      appPublishing.DisplayOrder = appPublishingXml.GetLong(AppPublishing.Xml_DisplayOrder);
      appPublishing.TestStatus = appPublishingXml.GetString(AppPublishing.Xml_TestStatus);
      appPublishing.ReleaseStatus = appPublishingXml.GetEnum<ReleaseStatus>(AppPublishing.Xml_ReleaseStatus, ReleaseStatus.Alpha);
      appPublishing.Tag = appPublishingXml.GetString(AppPublishing.Xml_Tag);

      // ProductInfo
      XElement productInfoXml = appPublishingXml.Element(AppPublishing.Xml_ProductInfo);
      if (productInfoXml != null)
      {
        // ProductInfo is loaded with the same Session as this loader.
        ProductInfoLoader productInfoLoader = new ProductInfoLoader(this.Session);
        appPublishing.Info = productInfoLoader.CreateFromXml(productInfoXml);
      }

      // PricingTiers
      XElement pricingTiersXml = appPublishingXml.Element(AppPublishing.Xml_PricingTiers);
      if (pricingTiersXml != null)
      {
        // Tiers are appended in document order; no sorting or duplicate check on MinimumQuantity
        // is done here.
        foreach (XElement pricingTierXml in pricingTiersXml.Elements(AppPublishing.Xml_PricingTier))
        {
          // Each tier attribute falls back to the helper default when absent; zero values are not
          // written, so they read back as the default.
          long minimumQuantity = pricingTierXml.GetLong(AppPublishing.Xml_MinimumQuantity);
          decimal unitPrice = pricingTierXml.GetDecimal(AppPublishing.Xml_UnitPrice);
          decimal renewalPrice = pricingTierXml.GetDecimal(AppPublishing.Xml_RenewalPrice);

          ProductPricingTier pricingTier = new ProductPricingTier()
          {
            MinimumQuantity = minimumQuantity,
            UnitPrice = unitPrice,
            RenewalPrice = renewalPrice
          };

          appPublishing.PricingTiers.Add(pricingTier);
        }
      }

      XElement pricingOptionsXml = appPublishingXml.Element(AppPublishing.Xml_PricingOptions);
      if (pricingOptionsXml != null)
      {
        // The headers are read even when there are no option entries; on write the whole block is
        // omitted unless at least one option exists, so headers alone do not survive.
        appPublishing.PricingOptions.LabelHeader = pricingOptionsXml.GetString(AppPublishing.Xml_LabelHeader);
        appPublishing.PricingOptions.PriceHeader = pricingOptionsXml.GetString(AppPublishing.Xml_PriceHeader);
        foreach (XElement pricingOptionXml in pricingOptionsXml.Elements(AppPublishing.Xml_PricingOption))
        {
          string label = pricingOptionXml.GetString(AppPublishing.Xml_Label);
          string value = pricingOptionXml.GetString(AppPublishing.Xml_Value);
          decimal unitPrice = pricingOptionXml.GetDecimal(AppPublishing.Xml_UnitPrice);

          ProductPricingOption pricingOption = new ProductPricingOption()
          { 
            Label = label,
            Value = value,
            UnitPrice = unitPrice
          };

          // PricingOptions and its Options list are assumed to exist already, since they are used
          // without null checks.
          appPublishing.PricingOptions.Options.Add(pricingOption);
        }
      }
      
      // Cultures
      XElement culturesXml = appPublishingXml.Element(AppPublishing.Xml_Cultures);
      if (culturesXml != null)
      {
        CultureLoader cultureLoader = new CultureLoader();
        // Cultures is replaced by a new list from the loader rather than merged.
        appPublishing.Cultures = cultureLoader.CreateListFromXml(culturesXml);
      }

      // License Requirements
      XElement licensingXml = appPublishingXml.Element(AppPublishing.Xml_Licensing);
      if (licensingXml != null)
      {
        AppLicensingLoader appLicensingLoader = new AppLicensingLoader();
        // Licensing is read from the element named by Xml_Licensing, which must match the name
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
      appPublishingXml.SetValue(AppPublishing.Xml_IsAvailable, appPublishing.IsAvailable, false);

      // AvailabilityText
      appPublishingXml.SetValue(AppPublishing.Xml_AvailabilityText, appPublishing.AvailabilityText);

      // SSA
      appPublishingXml.SetValue(AppPublishing.Xml_SupportsStandalone, appPublishing.SupportsStandalone, false);

      // UnitPrice
      appPublishingXml.SetValue(AppPublishing.Xml_UnitPrice, appPublishing.UnitPrice, decimal.Zero);

      // PriceType
      appPublishingXml.SetValue(AppPublishing.Xml_PriceType, appPublishing.PriceType.ToString());

      // RenewalPeriod 
      appPublishingXml.SetValue(AppPublishing.Xml_RenewalPeriod, appPublishing.RenewalPeriod, 0L);

      // PublisherKey 
      appPublishingXml.SetValue(AppPublishing.Xml_PublisherKey, appPublishing.PublisherKey);

      // DisplayOrder 
      appPublishingXml.SetValue(AppPublishing.Xml_DisplayOrder, appPublishing.DisplayOrder, 0L);

      // TestStatus 
      appPublishingXml.SetValue(AppPublishing.Xml_TestStatus, appPublishing.TestStatus);

      // ReleaseStatus
      appPublishingXml.SetValue(AppPublishing.Xml_ReleaseStatus, appPublishing.ReleaseStatus, ReleaseStatus.Alpha);

      // Tag 
      appPublishingXml.SetValue(AppPublishing.Xml_Tag, appPublishing.Tag);

      // ProductInfo
      if (appPublishing.Info != null)
      {
        ProductInfoLoader productInfoLoader = new ProductInfoLoader(this.Session);
        appPublishingXml.Add(productInfoLoader.CreateXml(appPublishing.Info));
      }

      // PricingTiers
      if ((appPublishing.PricingTiers != null) && (appPublishing.PricingTiers.Any()))
      {
        // The PricingTiers wrapper is written only when there is at least one tier.
        XElement pricingTiersXml = new XElement(AppPublishing.Xml_PricingTiers);

        foreach (ProductPricingTier pricingTier in appPublishing.PricingTiers)
        {
          XElement pricingTierXml = new XElement(AppPublishing.Xml_PricingTier);
          
          pricingTierXml.SetValue(AppPublishing.Xml_MinimumQuantity, pricingTier.MinimumQuantity, 0L);
          pricingTierXml.SetValue(AppPublishing.Xml_UnitPrice, pricingTier.UnitPrice, decimal.Zero);
          pricingTierXml.SetValue(AppPublishing.Xml_RenewalPrice, pricingTier.RenewalPrice, decimal.Zero);

          pricingTiersXml.Add(pricingTierXml);
        }

        appPublishingXml.Add(pricingTiersXml);
      }

      // Options must be non-null here, since only PricingOptions itself is null-checked.
      if ((appPublishing.PricingOptions != null) && (appPublishing.PricingOptions.Options.Any()))
      {
        XElement pricingOptionsXml = new XElement(AppPublishing.Xml_PricingOptions);
        pricingOptionsXml.SetValue(AppPublishing.Xml_LabelHeader, appPublishing.PricingOptions.LabelHeader);
        pricingOptionsXml.SetValue(AppPublishing.Xml_PriceHeader, appPublishing.PricingOptions.PriceHeader);

        foreach (ProductPricingOption pricingOption in appPublishing.PricingOptions.Options)
        {
          XElement pricingOptionXml = new XElement(AppPublishing.Xml_PricingOption);

          pricingOptionXml.SetValue(AppPublishing.Xml_Label, pricingOption.Label);
          pricingOptionXml.SetValue(AppPublishing.Xml_Value, pricingOption.Value);
          pricingOptionXml.SetValue(AppPublishing.Xml_UnitPrice, pricingOption.UnitPrice, decimal.Zero);

          pricingOptionsXml.Add(pricingOptionXml);
        }

        // The options block is added only after all option elements are built, so a partial block
        // is never attached.
        appPublishingXml.Add(pricingOptionsXml);
      }

      // Cultures
      if (appPublishing.Cultures != null && appPublishing.Cultures.Cultures.Any())
      {
        CultureLoader cultureLoader = new CultureLoader();
        appPublishingXml.Add(cultureLoader.CreateListXml(appPublishing.Cultures));
      }

      // Licensing Requirements
      if (appPublishing.Licensing != null)
      {
        AppLicensingLoader appLicensingLoader = new AppLicensingLoader();
        // The explicit element name overrides the loader's default Licensing name so it matches
        // what createFromXml looks up.
        appPublishingXml.Add(appLicensingLoader.CreateXml(appPublishing.Licensing, AppPublishing.Xml_Licensing));
      }
    }
  }
}
