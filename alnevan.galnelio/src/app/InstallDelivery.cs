namespace alnevan.galnelio.app  {
    /// <summary>
    /// One item a product installs on delivery, named by its kind and name.
    /// </summary>
    public class InstallDelivery
	{
        private InstallType _type;
        private string _name;

		public InstallType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

        public InstallDelivery() { }

        public InstallDelivery(InstallDelivery installDelivery)
		{
			Type = installDelivery.Type;
			Name = installDelivery.Name;
        }		
	}

}
