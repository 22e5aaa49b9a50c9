/*
 * Maps a ProductLicenseInfo to and from a ProductLicenseInfo element, with lists wrapped in
 * ProductLicenseInfos. The five scalar fields are handled directly, while the batch and user lists
 * are delegated to LicenseBatchInfoLoader and UserLicenseInfoLoader, each built with this loader's
 * Session. PurchasedDate, RenewalDate and RenewalPeriodInMonths are neither read nor written.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.license.loader
{
	public class ProductLicenseInfoLoader : LoaderBase<ProductLicenseInfo>
	{
		public ProductLicenseInfoLoader(SessionInstance sessionInstance) : base(LicenseXml.ProductLicenseInfo, LicenseXml.ProductLicenseInfos, sessionInstance)
		{ }

        protected override void createFromXml(XElement productLicenseInfoXml, ProductLicenseInfo productLicenseInfo)
        {
			productLicenseInfo.ProductLabel = productLicenseInfoXml.GetString(LicenseXml.ProductLabel);
			productLicenseInfo.ProductName = productLicenseInfoXml.GetString(LicenseXml.ProductName);
            productLicenseInfo.TotalLicenses = productLicenseInfoXml.GetLong(LicenseXml.TotalLicenses);
            productLicenseInfo.AssignedLicenses = productLicenseInfoXml.GetLong(LicenseXml.AssignedLicenses);
            productLicenseInfo.AvailableLicenses = productLicenseInfoXml.GetLong(LicenseXml.AvailableLicenses);

			// The batches section is optional; when it is absent, LicenseBatches keeps the list
			// the object already held, which is an empty list for a new ProductLicenseInfo.
			XElement licenseBatchInfoXml = productLicenseInfoXml.Element((LicenseXml.LicenseBatcheInfos));
			if(licenseBatchInfoXml!=null)
			{
				LicenseBatchInfoLoader batchLoader = new LicenseBatchInfoLoader(Session);
				productLicenseInfo.LicenseBatches = batchLoader.CreateListFromXml(licenseBatchInfoXml).ToList();
			}

			// User details follow the same optional rule, under the UserLicenseInfos element.
			XElement userLicenseInfoXml = productLicenseInfoXml.Element((LicenseXml.UserLicenseInfos));
			if(userLicenseInfoXml!=null)
			{
				UserLicenseInfoLoader userLoader = new UserLicenseInfoLoader(Session);
				productLicenseInfo.UserLicenseInfos = userLoader.CreateListFromXml(userLicenseInfoXml).ToList();
			}
        }

        protected override void createXml(ProductLicenseInfo productLicenseInfo, XElement productLicenseInfoXml)
        {
			productLicenseInfoXml.SetValue(LicenseXml.ProductLabel, productLicenseInfo.ProductLabel);
			productLicenseInfoXml.SetValue(LicenseXml.ProductName, productLicenseInfo.ProductName);
            productLicenseInfoXml.SetValue(LicenseXml.TotalLicenses, productLicenseInfo.TotalLicenses);
            productLicenseInfoXml.SetValue(LicenseXml.AssignedLicenses, productLicenseInfo.AssignedLicenses);
            productLicenseInfoXml.SetValue(LicenseXml.AvailableLicenses, productLicenseInfo.AvailableLicenses);

			// Only null skips a list; an empty list is still written, unlike LicenseInfoLoader and
			// LicenseRequirementLoader, which omit empty lists.
			if(productLicenseInfo.LicenseBatches!=null)
			{
				LicenseBatchInfoLoader batchLoader = new LicenseBatchInfoLoader(Session);
				// No list name is passed here, unlike in LicenseRequirementLoader; the reading
				// side above expects the LicenseBatchInfos element.
				productLicenseInfoXml.Add(batchLoader.CreateListXml(productLicenseInfo.LicenseBatches));
			}

			if(productLicenseInfo.UserLicenseInfos!=null)
			{
				UserLicenseInfoLoader userLoader = new UserLicenseInfoLoader(Session);
				productLicenseInfoXml.Add(userLoader.CreateListXml(productLicenseInfo.UserLicenseInfos));
			}
        }
	}
}
