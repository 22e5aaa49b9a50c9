using alnevan.galnelio.property;

namespace alnevan.galnelio.hostservicelog
{
	/// <summary>
	/// Encapsulate instances of request observations in a property collection for
	/// serialization to the server.
	/// </summary>
	public class HostServiceObservationCollection : PropertiedCollection<HostServiceObservation>
	{	
		/// <summary>
		/// Every element is wrapped as a HostServiceObservation through createObservation, both for
		/// new collections and for ones built from existing properties.
		/// </summary>
		public HostServiceObservationCollection()
			: base(Names.Observations, createObservation)
		{
		}

		/// <summary>
		/// Create an instance of ObservationCollection taking ownership of properties.
		/// </summary>
		public HostServiceObservationCollection(PropertyCollection properties)
			: base(properties, createObservation)
		{
		}

		#region Private Support

		/// <summary>
		/// Factory that the base collection uses to wrap each element's property collection.
		/// </summary>
		private static HostServiceObservation createObservation(PropertyCollection properties)
		{
			return new HostServiceObservation(properties);
		}

		private static class Names
		{
			/// <summary>
			/// This is a mutable static field, unlike the const keys in the other Names classes, so
			/// an assignment elsewhere would change the collection name for every later instance.
			/// </summary>
			public static string Observations = "Observations";
		}

		#endregion Private Support
	}
}
