namespace alnevan.galnelio.hub.form
{
	public class FormInfoCollection : alnevan.galnelio.property.PropertiedCollection<FormInfo>
	{
		public FormInfoCollection( string name ) : base( name, createFormInfo )
		{}

		public FormInfoCollection( alnevan.galnelio.property.PropertyCollection properties ) : base( properties, createFormInfo ) 
		{}

		private static FormInfo createFormInfo( alnevan.galnelio.property.PropertyCollection properties )
		{
			return new FormInfo( properties );
		}
	}
}
