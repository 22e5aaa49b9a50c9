/*
 * Holds two boolean flags plus lists of software requirements and app host types. Both
 * constructors leave both lists non-null, though the public setters can later replace them with
 * null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app  {
	public class ProductRequirements
	{
		private bool _platformLicense;
		private bool _browser;
		private List<ProductSoftwareRequirement> _softwareRequirements;
		private List<AppHostType> _appHostTypes;

        public bool PlatformLicense
        {
            get { return _platformLicense; }
            set { _platformLicense = value; }
        }

        public bool Browser
        {
            get { return _browser; }
            set { _browser = value; }
        }

        public List<ProductSoftwareRequirement> SoftwareRequirements
        {
            get { return _softwareRequirements; }
            set { _softwareRequirements = value; }
        }

        public List<AppHostType> AppHostTypes
        {
            get { return _appHostTypes; }
            set { _appHostTypes = value; }
        }

		public ProductRequirements() 
		{
            SoftwareRequirements = new List<ProductSoftwareRequirement>();
            AppHostTypes = new List<AppHostType>();
		}

		/// <summary>
		/// Copies the flags directly and rebuilds each list with per-item copy constructors, so the
		/// copy shares no list objects with the source; a null argument throws
		/// NullReferenceException.
		/// </summary>
		public ProductRequirements(ProductRequirements productRequirements)
		{
			PlatformLicense = productRequirements.PlatformLicense;
			Browser = productRequirements.Browser;
            SoftwareRequirements = new List<ProductSoftwareRequirement>();
            // A null source list becomes an empty list, so both lists are non-null after
            // construction; for example, a source with SoftwareRequirements null and two host
            // types copies to zero requirements and two new AppHostType objects.
            if (productRequirements.SoftwareRequirements != null)
                foreach (ProductSoftwareRequirement req in productRequirements.SoftwareRequirements)
                    SoftwareRequirements.Add(new ProductSoftwareRequirement(req));

            AppHostTypes = new List<AppHostType>();
            if (productRequirements.AppHostTypes != null)
                foreach (AppHostType apt in productRequirements.AppHostTypes)
                    AppHostTypes.Add(new AppHostType(apt));
        }		
	}

}
