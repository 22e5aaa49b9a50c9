/*
 * Maps StateProvince objects to and from StateProvince elements under a StatesProvinces root, with
 * each hook covering CountryCode, StateProvinceCode and Label.
 */
namespace alnevan.galnelio.country.loader
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;
    using alnevan.galnelio.location;

    public class StateProvinceLoader : LoaderBase<StateProvince>
    {
        public StateProvinceLoader() : base("StateProvince", "StatesProvinces") { }

        /// <summary>
        /// Reads both codes that StateProvince.Equals compares, so two elements with the same codes
        /// load as equal objects even if their labels differ.
        /// </summary>
        protected override void createFromXml(XElement stateProvinceXml, StateProvince stateProvince)
        {
            stateProvince.CountryCode = stateProvinceXml.GetString("CountryCode");
            stateProvince.StateProvinceCode = stateProvinceXml.GetString("StateProvinceCode");
            stateProvince.Label = stateProvinceXml.GetString("Label");
        }

        protected override void createXml(StateProvince stateProvince, XElement stateProvinceXml)
        {
            stateProvinceXml.SetValue("CountryCode", stateProvince.CountryCode);
            stateProvinceXml.SetValue("StateProvinceCode", stateProvince.StateProvinceCode);
            stateProvinceXml.SetValue("Label", stateProvince.Label);
        }

        /// <summary>
        /// Looks only at direct StateProvince children and converts each one right away into a
        /// List. Children with other names are skipped, and the list is empty when none match.
        /// </summary>
        public List<StateProvince> CreateListFromXml(XElement statesProvincesXml)
        {
            return statesProvincesXml.Elements("StateProvince").Select(CreateFromXml).ToList();
        }

        public XElement CreateXmlFromList(List<StateProvince> statesProvinces)
        {
            var xml = new XElement("StatesProvinces");
            foreach (var stateProvince in statesProvinces)
            {
                xml.Add(CreateXml(stateProvince));
            }

            return xml;
        }
    }
}
