using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Responsible to create controls from xml and vice-versa.
    /// </summary>
    public class CultureTemplateLoader
    {
        #region Member Variables
        /// <summary>
        /// One ControlLoader is shared by every instance of this class. The static constructor
        /// creates it once.
        /// </summary>
        private static ControlLoader _controlLoader;
        #endregion

        #region Construction
        /// <summary>
        /// Loads the class' costructor.
        /// </summary>
        static CultureTemplateLoader()
        {
            _controlLoader = new ControlLoader();
        }
        #endregion

        /// <summary>
        /// Function to create culture from xml
        /// </summary>
        /// <param name="cultureXml">xml element to be process</param>
        /// <returns>culture packaged with controls from the xml element</returns>
        public CultureTemplate CreateFromXml(XElement cultureXml)
        {
            CultureTemplate culture = new CultureTemplate();

            // The CultureCode name must match the one CreateXml writes, or the code is lost on a
            // round trip.
            culture.Code = cultureXml.GetString("CultureCode");

            var controls = cultureXml.Element("Controls");
            // Without a Controls child, Controls keeps whatever a new CultureTemplate starts with.
            if (controls != null)
            {
                culture.Controls = _controlLoader.CreateListFromXml(controls);
            }

            return culture;
        }


        /// <summary>
        /// Function to create culture from xml element
        /// </summary>
        /// <param name="culturesXml">xml elelemtn to be process</param>
        /// <returns>list of culture created from the xml element</returns>
        public List<CultureTemplate> CreateListFromXml(XElement culturesXml)
        {
            // Only direct CultureTemplate children are read and anything else is ignored. A parent
            // with no such children gives an empty list.
            return (from c in culturesXml.Elements("CultureTemplate")
                    select CreateFromXml(c)).ToList();
        }


        /// <summary>
        /// Function to create an xml element from a culture
        /// </summary>
        /// <param name="culture">culture to be process</param>
        /// <returns>xml element that contain controls of the culture</returns>
        public XElement CreateXml(CultureTemplate culture)
        {
            XElement cultureXml = new XElement("CultureTemplate");

            cultureXml.SetValue("CultureCode", culture.Code);

            // A null Controls list writes no controls element, so reading the result back leaves
            // Controls at its initial value.
            if (culture.Controls != null)
            {
                cultureXml.Add(_controlLoader.CreateXmlFromList(culture.Controls));
            }

            return cultureXml;
        }


        /// <summary>
        /// Function to create xml element from list of cultures
        /// </summary>
        /// <param name="cultures">list of cultures to be process</param>
        /// <returns>xml element that contains controls from list of cultures</returns>
        public XElement CreateXmlFromList(List<CultureTemplate> cultures)
        {
            XElement culturesXml = new XElement("CultureTemplates");

            // Output order follows list order. A null list throws here.
            foreach (var culture in cultures)
            {
                culturesXml.Add(CreateXml(culture));
            }

            return culturesXml;
        }
    }
}
