using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.loader;

using alnevan.galnelio.utility;
using alnevan.galnelio.data;




namespace alnevan.galnelio.fieldwire
{
    /// <summary>
    /// Loader class for FieldWireInstalled
    /// This class creates a FieldWireInstalled object from an XElement and back
    /// </summary>
    public class FieldWireInstalledLoader
    {

      

        /// <summary>
        /// this method is responsible for creating a FieldWireInstalled instance from an xml sturcture.
        /// </summary>
        /// <param name="fieldWireInstalledXml"></param>
        /// <returns>FieldWireInstalled</returns>
        public FieldWireInstalled CreateFromXml(XElement fieldWireInstalledXml)
        {
           // The value is read through GetBool, while CreateXml below writes IsInstalled as an
           // attribute of the element, so the two sides need GetBool to read that attribute.
           bool isInstalled = fieldWireInstalledXml.GetBool("IsInstalled");

                return new FieldWireInstalled
                {
                    IsInstalled = isInstalled
                };
     
        }






        public XElement CreateXml(FieldWireInstalled fieldWireInstalled)
        {

            // Writes the flag as an IsInstalled attribute on a FieldWireInstalled element.
            XElement fieldWireInstalledXml =
                new XElement("FieldWireInstalled",
                    new XAttribute("IsInstalled", fieldWireInstalled.IsInstalled));
            return fieldWireInstalledXml;
            

        }



    }
}
