/*
 * Converts one localized culture token to and from XML as five plain string elements: app name,
 * portable view name, localized value, the token itself and the culture code. There is no key and
 * no nested object. Reading and writing use the same PortableViewCultureTokenXml names, so each
 * field written is the one read back.
 */
using System.Text;
using alnevan.galnelio.loader;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewCultureTokenLoader : LoaderBase<PortableViewCultureToken>
    {
        public PortableViewCultureTokenLoader()
            : this(null)
        {
        }

        /// <summary>
        /// The parameterless constructor chains here with a null session; the singular and plural
        /// element names are fixed here.
        /// </summary>
        public PortableViewCultureTokenLoader(SessionInstance session)
            : base(PortableViewCultureTokenXml.PortableViewCultureToken, PortableViewCultureTokenXml.PortableViewCultureTokens, session)
        {
        }

        protected override void createFromXml(XElement cultureTokenXml, PortableViewCultureToken cultureToken)
        {
            cultureToken.AppName = cultureTokenXml.GetString(PortableViewCultureTokenXml.AppName);
            cultureToken.PortableViewName = cultureTokenXml.GetString(PortableViewCultureTokenXml.PortableViewName);
            cultureToken.LocalizedValue = cultureTokenXml.GetString(PortableViewCultureTokenXml.LocalizedValue);
            cultureToken.CultureToken = cultureTokenXml.GetString(PortableViewCultureTokenXml.CultureToken);
            cultureToken.CultureCode = cultureTokenXml.GetString(PortableViewCultureTokenXml.CultureCode);
        }


        protected override void createXml(PortableViewCultureToken cultureToken, XElement cultureTokenXml)
        {
            cultureTokenXml.SetValue(PortableViewCultureTokenXml.AppName, cultureToken.AppName);
            cultureTokenXml.SetValue(PortableViewCultureTokenXml.PortableViewName, cultureToken.PortableViewName);
            cultureTokenXml.SetValue(PortableViewCultureTokenXml.LocalizedValue, cultureToken.LocalizedValue);
            cultureTokenXml.SetValue(PortableViewCultureTokenXml.CultureToken, cultureToken.CultureToken);
            cultureTokenXml.SetValue(PortableViewCultureTokenXml.CultureCode, cultureToken.CultureCode);
        }
    }
}
