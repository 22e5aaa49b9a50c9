/*
 * Maps Address objects to and from XML for the shared LoaderBase, which is built with the names
 * "Address" and "Addresses". createFromXml reads eleven string fields from an element into an
 * existing Address. createXml writes the same eleven fields under the same key names. The two
 * overrides must be kept in step when a field is added or renamed.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.utility;
using System.ServiceModel;
namespace alnevan.galnelio.address.loader
{
  /// <summary>
  /// Load/Save Addresses
  /// </summary>
  public class AddressLoader : LoaderBase<Address>
  {
    public AddressLoader()
      : base("Address", "Addresses")
    {
    }
    /// <summary>
    /// Fills the supplied address in place rather than returning a new one. Each key here matches
    /// one written by createXml.
    /// </summary>
    protected override void createFromXml(System.Xml.Linq.XElement addressXml, Address address)
    {
      address.Address1 = addressXml.GetString("Address1");
      address.Address2 = addressXml.GetString("Address2");
      address.City = addressXml.GetString("City");
      address.Country = addressXml.GetString("Country");
      address.CountryCode = addressXml.GetString("CountryCode");
      address.CountyRegion = addressXml.GetString("CountyRegion");
      address.CountyRegionCode = addressXml.GetString("CountyRegionCode");
      address.Full = addressXml.GetString("Full");
      address.PostalCode = addressXml.GetString("PostalCode");
      address.StateProvince = addressXml.GetString("StateProvince");
      address.StateProvinceCode = addressXml.GetString("StateProvinceCode");
    }

    /// <summary>
    /// Writes each Address property onto addressXml under the key read back in createFromXml. If a
    /// key is renamed on only one side, that field is lost on the next load.
    /// </summary>
    protected override void createXml(Address address, System.Xml.Linq.XElement addressXml)
    {
      addressXml.SetValue("Address1", address.Address1);
      addressXml.SetValue("Address2", address.Address2);
      addressXml.SetValue("City", address.City);
      addressXml.SetValue("Country", address.Country);
      addressXml.SetValue("CountryCode", address.CountryCode);
      addressXml.SetValue("CountyRegion", address.CountyRegion);
      addressXml.SetValue("CountyRegionCode", address.CountyRegionCode);
      addressXml.SetValue("Full", address.Full);
      addressXml.SetValue("PostalCode", address.PostalCode);
      addressXml.SetValue("StateProvince", address.StateProvince);
      addressXml.SetValue("StateProvinceCode", address.StateProvinceCode);
    }

  }
}
