/*
 * Wraps a single requirement name; the copy constructor copies the name, and ProductRequirements
 * uses it to duplicate its list entry by entry.
 */
namespace alnevan.galnelio.app  {
	public class ProductSoftwareRequirement
	{
        private string _name;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

        public ProductSoftwareRequirement() {}

        public ProductSoftwareRequirement(ProductSoftwareRequirement productSoftwareRequirement)
		{
			Name = productSoftwareRequirement.Name;
        }		
	}

}
