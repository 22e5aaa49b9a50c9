namespace alnevan.galnelio.app  {
    /// <summary>
    /// A video presenting a product; Type is free text.
    /// </summary>
    public class ProductVideo
	{
        private string _title;
        private string _description;
        private string _url;
        private string _type;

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

		/// <summary>
		/// Url is stored as given. Nothing here checks its format or whether it is reachable.
		/// </summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}

        public ProductVideo() { }

        /// <summary>
        /// All four strings are copied as they are, and a null source throws.
        /// </summary>
        public ProductVideo(ProductVideo productVideo)
		{
			Title = productVideo.Title;
			Description = productVideo.Description;
			Url = productVideo.Url;
			Type = productVideo.Type;
        }		
	}

}
