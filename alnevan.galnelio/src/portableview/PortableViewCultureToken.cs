/*
 * Holds one localized value for a culture token: the app and portable view it belongs to, the
 * token, the culture code and the text for that culture. It is a plain property bag with a public
 * parameterless constructor and public read/write properties, which is the shape XmlSerializer
 * needs, plus a copy constructor.
 */
using System.Xml.Serialization;

namespace alnevan.galnelio.portableview
{
    public class PortableViewCultureToken
    {
        
        //Private Fields
        private string _appName;
        private string _portableViewName;
        private string _cultureToken;
        private string _localizedValue;
        private string _cultureCode;

        public PortableViewCultureToken()
        { }

        // Copy constructor
        public PortableViewCultureToken(PortableViewCultureToken token)
        {
            // Copies all five properties one by one; a null source throws NullReferenceException
            // on this first read.
            this.AppName = token.AppName;
            this.PortableViewName = token.PortableViewName;
            this.CultureToken = token.CultureToken;
            this.LocalizedValue = token.LocalizedValue;
            this.CultureCode = token.CultureCode;
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string CultureToken
        {
            get { return _cultureToken; }
            set { _cultureToken = value; }
        }

        public string LocalizedValue
        {
            get { return _localizedValue; }
            set { _localizedValue = value; }
        }

        public string CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }
    }
}
