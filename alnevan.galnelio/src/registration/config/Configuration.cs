/*
 * Holds a set of domains, each with its users, products and scenarios, and moves it between
 * objects and XML along two separate paths. Configuration.GetConfiguration and SaveConfiguration
 * run the whole graph through XmlSerializer, which relies on the XmlRoot and XmlAttribute markings
 * on Configuration, Domain, DomainUser and Product. ConfigurationLoader builds the same graph by
 * hand from XElement trees, using its Names constants and handing each domain's Scenarios subtree
 * to ScenarioLoader. The constructors create every collection up front, so both readers can append
 * to them without checking for null first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using alnevan.galnelio.loader;
using alnevan.galnelio.scenario;
using alnevan.galnelio.scenario.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.registration.config
{
    /// <summary>
    /// XmlSerializer expects the root element to be named Configure, so a file whose root has any
    /// other name fails to deserialize.
    /// </summary>
    [XmlRoot("Configure")]
    public class Configuration
    {
        /// <summary>
        /// Each Domain is serialized as a child element under the root, and because this is an
        /// ObservableCollection, adding or removing a domain raises a change notification.
        /// </summary>
        public ObservableCollection<Domain> Domains { get; set; }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and creating the empty
        /// collection here gives a fresh Configuration a list that domains can be appended to at
        /// once.
        /// </summary>
        public Configuration()
        {
            Domains = new ObservableCollection<Domain>();
        }

        /// <summary>
        /// Reads and deserializes a whole file in one call. A missing file makes the StreamReader
        /// constructor throw, and malformed XML or a wrong root name makes Deserialize throw, so
        /// the caller gets either a full object or an exception.
        /// </summary>
        public static Configuration GetConfiguration(string configFileName)
        {
            using (StreamReader re = new StreamReader(configFileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Configuration));
                return (Configuration)ser.Deserialize(re);
            }
        }

        /// <summary>
        /// Writes this object graph to the named file, creating the file or replacing its contents,
        /// in the same format that GetConfiguration reads.
        /// </summary>
        public void SaveConfiguration(string configFileName)
        {
            // The using block disposes the writer when serialization ends, which flushes the
            // buffered text so the file is complete once the method returns.
            using (StreamWriter writer = new StreamWriter(configFileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
                serializer.Serialize(writer, this);
            }
        }
    }

    /// <summary>
    /// Maps a Configuration to and from an XElement tree by hand. This is a second format beside
    /// the XmlSerializer one, and it passes the names Configure and Configures to the base
    /// constructor.
    /// </summary>
    public class ConfigurationLoader : LoaderBase<Configuration>
    {
        /// <summary>
        /// Element names used for both reading and writing. Changing a name here changes both
        /// directions at once, which keeps them matched.
        /// </summary>
        private static class Names
        {
            public const string Configure = "Configure";
            public const string Configures = "Configures";
            public const string Domain = "Domain";
            public const string Domains = "Domains";
            public const string Country = "Country";
            public const string City = "City";
            public const string CompanyName = "CompanyName";
            public const string CompanyIdentifier = "CompanyIdentifier";
            public const string StateProvince = "StateProvince";
            public const string StateProvince2 = "StateProvince2";
            public const string PostalCode = "PostalCode";
            public const string UserInviteTimeout = "UserInviteTimeout";
            public const string DomainUser = "DomainUser";
            public const string DomainUsers = "DomainUsers";
            public const string Firstname = "Firstname";
            public const string Lastname = "Lastname";
            public const string Password = "Password";
            public const string DomainAdmin = "DomainAdmin";
            public const string EmailAddress = "EmailAddress";
            public const string ChallengeAnswer = "ChallengeAnswer";
            public const string Timezone = "Timezone";
            public const string ChallengeQuestion = "ChallengeQuestion";
            public const string Language = "Language";
            public const string Products = "Products";
            public const string Product = "Product";
            public const string ProductName = "ProductName";
            public const string Licenses = "Licenses";
            public const string Scenarios = "Scenarios";
        }

        public ConfigurationLoader()
            : base(Names.Configure, Names.Configures)
        {

        }

        /// <summary>
        /// Fills the passed-in configuration from its XML, appending one Domain for each Domain
        /// element under Domains. Each optional wrapper (Domains, DomainUsers, Products, Scenarios)
        /// is skipped when absent and leaves that collection as it was, so a document with no
        /// Domains element adds nothing.
        /// </summary>
        protected override void createFromXml(XElement configurationXml, Configuration configuration)
        {
            XElement domains = configurationXml.Element(Names.Domains);
            if (domains != null)
            {
                // Elements filters by name, so only children named Domain are read and any other
                // element under Domains is ignored.
                foreach (var domainXml in domains.Elements(Names.Domain))
                {
                    Domain domain = new Domain
                    {
                        CompanyName = domainXml.GetString(Names.CompanyName),
                        CompanyIdentifier = domainXml.GetString(Names.CompanyIdentifier),
                        Country = domainXml.GetString(Names.Country),
                        City = domainXml.GetString(Names.City),
                        StateProvince = domainXml.GetString(Names.StateProvince),
                        PostalCode = domainXml.GetString(Names.PostalCode)
                    };

                    // Each block looks up its own wrapper by name, so the order of the
                    // DomainUsers, Products and Scenarios elements in the XML does not matter.
                    XElement domainUsers = domainXml.Element(Names.DomainUsers);
                    if (domainUsers != null)
                    {
                        foreach (var domainUserXml in domainUsers.Elements(Names.DomainUser))
                        {
                            // DomainAdmin is the only user field read as a boolean. All the
                            // others, Language and Timezone included, are kept as strings.
                            var user = new DomainUser
                              {
                                  FirstName = domainUserXml.GetString(Names.Firstname),
                                  LastName = domainUserXml.GetString(Names.Lastname),
                                  Password = domainUserXml.GetString(Names.Password),
                                  DomainAdmin = domainUserXml.GetBool(Names.DomainAdmin),
                                  EmailAddress = domainUserXml.GetString(Names.EmailAddress),
                                  ChallengeQuestion = domainUserXml.GetString(Names.ChallengeQuestion),
                                  ChallengeAnswer = domainUserXml.GetString(Names.ChallengeAnswer),
                                  Language = domainUserXml.GetString(Names.Language),
                                  Timezone = domainUserXml.GetString(Names.Timezone)

                              };
                            // Adds to the collection that the Domain constructor created, so users
                            // are attached before the domain joins the configuration.
                            domain.DomainUsers.Add(user);

                        }
                    }

                    XElement products = domainXml.Element(Names.Products);
                    if (products != null)
                    {
                        foreach (var productselm in products.Elements(Names.Product))
                        {
                            // Licenses is read as an int, matching the type of Product.Licenses.
                            var produ = new Product
                                      {
                                          ProductName = productselm.GetString(Names.ProductName),
                                          Licenses = productselm.GetInt(Names.Licenses)

                                      };
                            domain.Products.Add(produ);
                        }
                    }
                    XElement scenariosXml = domainXml.Element(Names.Scenarios);
                    if (scenariosXml != null)
                    {
                        // Scenario parsing is handed to ScenarioLoader, which turns the whole
                        // Scenarios element into a list that is then appended to the domain.
                        ScenarioLoader loader = new ScenarioLoader();
                        domain.Scenarios.AddRange(loader.CreateListFromXml(scenariosXml));
                    }

                    // The domain is added only after its users, products and scenarios are filled
                    // in.
                    configuration.Domains.Add(domain);
                }
            }

        }

        /// <summary>
        /// Writes the configuration into the supplied element, in the reverse direction of
        /// createFromXml. Each wrapper is written only when its collection is non-null and
        /// non-empty. For example, a configuration with zero domains produces no Domains element,
        /// and reading that back through createFromXml leaves Domains empty, so the round trip
        /// stays consistent.
        /// </summary>
        protected override void createXml(Configuration configuration, XElement configurationXml)
        {
            if (configuration.Domains != null && configuration.Domains.Count > 0)
            {
                XElement domainsXml = new XElement(Names.Domains);
                foreach (var domain in configuration.Domains)
                {
                    XElement domainXml = new XElement(Names.Domain);
                    // Domain fields are written under the same names that createFromXml reads them
                    // from.
                    domainXml.SetValue(Names.CompanyName, domain.CompanyName);
                    domainXml.SetValue(Names.CompanyIdentifier, domain.CompanyIdentifier);
                    domainXml.SetValue(Names.Country, domain.Country);
                    domainXml.SetValue(Names.City, domain.City);
                    domainXml.SetValue(Names.StateProvince, domain.StateProvince);
                    domainXml.SetValue(Names.PostalCode, domain.PostalCode);

                    if (domain.DomainUsers != null && domain.DomainUsers.Count > 0)
                    {
                        XElement domainUsersXml = new XElement(Names.DomainUsers);
                        foreach (var domainUser in domain.DomainUsers)
                        {
                            XElement domainUserXml = new XElement(Names.DomainUser);
                            domainUserXml.SetValue(Names.Firstname, domainUser.FirstName);
                            domainUserXml.SetValue(Names.Lastname, domainUser.LastName);
                            domainUserXml.SetValue(Names.Password, domainUser.Password);
                            // The boolean is passed straight to SetValue, matching the GetBool
                            // used on the read side.
                            domainUserXml.SetValue(Names.DomainAdmin, domainUser.DomainAdmin);
                            domainUserXml.SetValue(Names.EmailAddress, domainUser.EmailAddress);
                            domainUserXml.SetValue(Names.ChallengeQuestion, domainUser.ChallengeQuestion);
                            domainUserXml.SetValue(Names.ChallengeAnswer, domainUser.ChallengeAnswer);
                            domainUserXml.SetValue(Names.Language, domainUser.Language);
                            domainUserXml.SetValue(Names.Timezone, domainUser.Timezone);

                            domainUsersXml.Add(domainUserXml);
                        }

                        // The wrapper is attached only after every user element has been added to
                        // it.
                        domainXml.Add(domainUsersXml);
                    }

                    if (domain.Products != null && domain.Products.Count > 0)
                    {
                        XElement productsXml = new XElement(Names.Products);
                        foreach (var produc in domain.Products)
                        {
                            XElement productXml = new XElement(Names.Product);
                            productXml.SetValue(Names.ProductName, produc.ProductName);
                            productXml.SetValue(Names.Licenses, produc.Licenses);

                            productsXml.Add(productXml);
                        }
                        domainXml.Add(productsXml);
                    }

                    if (domain.Scenarios != null && domain.Scenarios.Count > 0)
                    {
                        ScenarioLoader loader = new ScenarioLoader();
                        // ScenarioLoader builds the whole scenario list element, the counterpart
                        // of the CreateListFromXml call used when reading.
                        XElement scenariosXml = loader.CreateListXml(domain.Scenarios);
                        domainXml.Add(scenariosXml);
                    }

                    domainsXml.Add(domainXml);
                }
                // Domains is attached last, once every domain element is complete.
                configurationXml.Add(domainsXml);
            }
        }
    }

    /// <summary>
    /// One company domain with its address fields, users, licensed products and scenarios. For
    /// XmlSerializer the scalar fields become attributes, while the three collections, which have
    /// no attribute marking, become child elements.
    /// </summary>
    public class Domain
    {   
        /// <summary>
        /// AttributeName fixes the XML name independently of the property name, and DataType string
        /// maps the value to xs:string.
        /// </summary>
        [XmlAttribute(DataType = "string", AttributeName = "CompanyName")]
        public string CompanyName { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "CompanyIdentifier")]
        public string CompanyIdentifier { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "Country")]
        public string Country { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "City")]
        public string City { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "PostalCode")]
        public string PostalCode { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "StateProvince")]
        public string StateProvince { get; set; }

        /// <summary>
        /// Users and products are ObservableCollections, so changes to them raise notifications.
        /// </summary>
        public ObservableCollection<DomainUser> DomainUsers { get; set; }
        public ObservableCollection<Product> Products { get; set; }

        /// <summary>
        /// Scenarios is a List rather than an ObservableCollection, so adding or removing a
        /// scenario raises no change notification.
        /// </summary>
        public List<Scenario> Scenarios { get; set; }

        /// <summary>
        /// Creating all three collections here lets both loaders call Add and AddRange on a new
        /// Domain without null checks.
        /// </summary>
        public Domain()
        {
            DomainUsers = new ObservableCollection<DomainUser>();
            Products = new ObservableCollection<Product>();

            Scenarios = new List<Scenario>();
        }
    }

    /// <summary>
    /// A user belonging to a domain, with name, sign-in, challenge and locale fields that
    /// XmlSerializer writes as attributes.
    /// </summary>
    public class DomainUser
    {
        /// <summary>
        /// Browsable(false) hides DomainAdmin from property grids and other designers that honour
        /// the attribute. XmlSerializer still writes it as an xs:boolean attribute with the value
        /// true or false.
        /// </summary>
        [XmlAttribute(DataType = "boolean", AttributeName = "DomainAdmin")]
        [Browsable(false)]
        public bool DomainAdmin { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "Firstname")]
        public string FirstName { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "Lastname")]
        public string LastName { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "ChallengeQuestion")]
        public string ChallengeQuestion { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "ChallengeAnswer")]
        public string ChallengeAnswer { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "Timezone")]
        public string Timezone { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "EmailAddress")]
        public string EmailAddress { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "Password")]
        public string Password { get; set; }
        [XmlAttribute(DataType = "string", AttributeName = "Language")]
        public string Language { get; set; }

        /// <summary>
        /// Returns the display name. For example, first name Ada and last name Byron give "Ada
        /// Byron". string.Format turns a null part into an empty string, so a user with neither
        /// name shows as a single space.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", FirstName, LastName);
        }
    }

    /// <summary>
    /// A product name and the number of licenses held for it within a domain.
    /// </summary>
    public class Product
    {
        [XmlAttribute(DataType = "string", AttributeName = "ProductName")]
        public string ProductName { get; set; }
        /// <summary>
        /// Licenses is an int here, while ActivationLicense.Count is read as a long.
        /// </summary>
        [XmlAttribute(DataType = "int", AttributeName = "Licenses")]
        public int Licenses { get; set; }

        /// <summary>
        /// Returns just the product name, or an empty string when the name is null.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}", ProductName);
        }
    }
}
