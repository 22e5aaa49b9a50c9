/*
 * Wraps a category name, with a copy constructor that copies the name from another instance.
 */
namespace alnevan.galnelio.app  {
    public class ProductCategory
	{
        private string _name;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

        public ProductCategory() { }

        public ProductCategory(ProductCategory productCategory)
		{
			Name = productCategory.Name;
        }		
	}

}
