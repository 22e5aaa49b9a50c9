namespace alnevan.galnelio.app  {
    /// <summary>
    /// A titled feature point of a product.
    /// </summary>
    public class ProductPoint
	{
        private string _title;
        private string _description;

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

        public ProductPoint() { }

        /// <summary>
        /// Title and Description are copied as they are. The source must not be null.
        /// </summary>
        public ProductPoint(ProductPoint productPoint)
		{
			Title = productPoint.Title;
			Description = productPoint.Description;
        }		
	}

}
