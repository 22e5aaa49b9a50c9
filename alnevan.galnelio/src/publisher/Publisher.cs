/*
 * Holds one publisher's name, label, description, key, contact and address details as plain string
 * properties. Each property is marked as a data member, so a data-contract serializer writes and
 * reads all fifteen. PublisherLoader maps the flat Contact- and Address-prefixed properties to and
 * from nested Contact and Address XML elements.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.publisher
{
	[DataContractAttribute]
	public class Publisher
	{
		// Properties ==============================================================================

		[DataMemberAttribute]
		public string Name { get; set; }

		[DataMemberAttribute]
		public string Label { get; set; }

		[DataMemberAttribute]
		public string Description { get; set; }

		[DataMemberAttribute]
		public string Key { get; set; }

		[DataMemberAttribute]
		public string ContactEmail { get; set; }
		
		[DataMemberAttribute]
		public string ContactPhone { get; set; }
		
		[DataMemberAttribute]
		public string ContactTechnicalEmail { get; set; }
		
		[DataMemberAttribute]
		public string ContactTechnicalPhone { get; set; }
		
		/// <summary>
		/// The Address-prefixed properties correspond to children of an Address element in
		/// PublisherLoader, named without the prefix (AddressCity is Address/City).
		/// </summary>
		[DataMemberAttribute]
		public string AddressStreet1 { get; set; }
		
		[DataMemberAttribute]
		public string AddressStreet2 { get; set; }
		
		[DataMemberAttribute]
		public string AddressCity { get; set; }
		
		[DataMemberAttribute]
		public string AddressStateProvince { get; set; }
		
		[DataMemberAttribute]
		public string AddressPostalCode { get; set; }
		
		[DataMemberAttribute]
		public string AddressCountryCode { get; set; }

		[DataMemberAttribute]
		public string AddressCountry { get; set; }
	}
}
