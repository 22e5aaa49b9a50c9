namespace alnevan.galnelio.app  {
    /// <summary>
    /// A language a product is available in, keyed by its culture code.
    /// </summary>
    public class ProductLanguage
	{
        private string _cultureCode;
        private string _name;

		public string CultureCode
		{
			get { return _cultureCode; }
			set { _cultureCode = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

        public ProductLanguage() { }

        public ProductLanguage(ProductLanguage productLanguage)
		{
			CultureCode = productLanguage.CultureCode;
			Name = productLanguage.Name;
        }		
	}

}
