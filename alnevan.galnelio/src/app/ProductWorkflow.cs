namespace alnevan.galnelio.app  {
    /// <summary>
    /// A workflow a product brings, with its label and description.
    /// </summary>
    public class ProductWorkflow
	{
        private string _name;
        private string _label;
        private string _description;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

        public ProductWorkflow() { }

        /// <summary>
        /// The three strings are copied as they are. A null source throws.
        /// </summary>
        public ProductWorkflow(ProductWorkflow productWorkflow)
		{
			Name = productWorkflow.Name;
			Label = productWorkflow.Label;
			Description = productWorkflow.Description;
        }		
	}

}
