/*
 * Converts between a Publisher and an XML element in both directions. Name, Label, Key and
 * Description are direct children of the publisher element. Contact and address fields sit under
 * nested Contact and Address elements whose child names drop the property prefix, so
 * ContactTechnicalPhone becomes Contact/TechnicalPhone. The two methods use the same child names,
 * so CreateXml writes the shape that CreateFromXml reads.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.publisher.loader
{
	public class PublisherLoader
	{
		public Publisher CreateFromXml(XElement publisherXml)
		{
			var publisher = new Publisher
 			{
				Name = publisherXml.GetString("Name"),
				Label = publisherXml.GetString("Label"),
				Key = publisherXml.GetString("Key"),
				Description = publisherXml.GetString("Description")
			};
			
			// Contact
			var contactXml = publisherXml.Element("Contact");
			// Element returns null when there is no Contact child, and the four contact properties
			// then keep their default null.
			if (contactXml != null)
			{
				publisher.ContactEmail = contactXml.GetString("Email");
				publisher.ContactPhone = contactXml.GetString("Phone");
				publisher.ContactTechnicalEmail = contactXml.GetString("TechnicalEmail");
				publisher.ContactTechnicalPhone = contactXml.GetString("TechnicalPhone");
			}

			// Address
			var addressXml = publisherXml.Element("Address");
			// A missing Address child likewise leaves all seven address properties null.
			if (addressXml != null)
			{
				publisher.AddressStreet1 = addressXml.GetString("Street1");
				publisher.AddressStreet2 = addressXml.GetString("Street2");
				publisher.AddressCity = addressXml.GetString("City");
				publisher.AddressStateProvince = addressXml.GetString("StateProvince");
				publisher.AddressPostalCode = addressXml.GetString("PostalCode");
				publisher.AddressCountryCode = addressXml.GetString("CountryCode");
				publisher.AddressCountry = addressXml.GetString("Country");
			}


			return publisher;
		}

		public XElement CreateXml(Publisher publisher)
		{
			// CreateFromXml never checks the root name, so it reads any element that has these
			// children, whatever that element is called.
			var publisherXml = new XElement("Publisher");

			publisherXml.SetValue("Name", publisher.Name);
			publisherXml.SetValue("Label", publisher.Label);
			publisherXml.SetValue("Key", publisher.Key);
			publisherXml.SetValue("Description", publisher.Description);

			// Contact
			var contactXml = new XElement("Contact");

			contactXml.SetValue("Email", publisher.ContactEmail);
			contactXml.SetValue("Phone", publisher.ContactPhone);
			contactXml.SetValue("TechnicalEmail", publisher.ContactTechnicalEmail);
			contactXml.SetValue("TechnicalPhone", publisher.ContactTechnicalPhone);
			// The Contact element is added even when every contact property is null, whereas
			// reading treats it as optional.
			publisherXml.Add(contactXml);

			// Address
			var addressXml = new XElement("Address");

			addressXml.SetValue("Street1", publisher.AddressStreet1);
			addressXml.SetValue("Street2", publisher.AddressStreet2);
			addressXml.SetValue("City", publisher.AddressCity);
			addressXml.SetValue("StateProvince", publisher.AddressStateProvince);
			addressXml.SetValue("PostalCode", publisher.AddressPostalCode);
			addressXml.SetValue("CountryCode", publisher.AddressCountryCode);
			addressXml.SetValue("Country", publisher.AddressCountry);
			// Address is added after Contact, so in the output Contact always comes before
			// Address.
			publisherXml.Add(addressXml);

			return publisherXml;
	}
}
}
