namespace alnevan.galnelio.domain
{
    using System.Xml.Linq;

    //
    // Summary:
    //     The DomainUserData object contains the attributes associated with the data stored for a user in a specific domain.
    public class DomainUserData
    {
        //
        // Summary:
        //     Gets or sets the key of the user's domain data.
        string _dataKey;

        /// <summary>
        /// Key and content are set separately; nothing here ties DataXml to DataKey or requires
        /// either to be non-null.
        /// </summary>
        public string DataKey
        {
            get { return _dataKey; }
            set { _dataKey = value; }
        }

        //
        // Summary:
        //     Gets or sets the xml content of user's domain data.
        System.Xml.Linq.XElement _dataXml;

        public System.Xml.Linq.XElement DataXml
        {
            get { return _dataXml; }
            set { _dataXml = value; }
        }

    }
}
