/*
 * Converts a NewDomainUser to and from XML for the generic LoaderBase, along with the nested
 * RegistrationInfo block that describes a registration. createXml writes the flat fields, then
 * wraps each non-null entity key of the three in its own container element via EntityKeyLoader,
 * and finally always appends the RegistrationInfo element built by CreateRegistrationXml.
 * createFromXml reverses this: it reads the flat fields, unwraps each key container only when its
 * inner Key element exists, and hands RegistrationInfo to HydrateRegistrationFromXml. The
 * registration pair also nests an optional RegisteredCompany, whose PrimaryAddress is handled by
 * AddressLoader.
 */
namespace alnevan.galnelio.domain
{
    using alnevan.galnelio.address.loader;
    using alnevan.galnelio.entity.loader;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;
    using System;
    using System.Text;
    using System.Xml.Linq;

    public class NewDomainUserLoader : LoaderBase<NewDomainUser>
    {
        /// <summary>
        /// Unlike DomainLoader, no session is passed to the base constructor; "NewDomainUser" and
        /// "NewDomainUsers" are the names given to LoaderBase.
        /// </summary>
        public NewDomainUserLoader()
            : base("NewDomainUser", "NewDomainUsers")
        {
        }

        /// <summary>
        /// Builds a standalone RegistrationInfo element that createXml appends to every serialized
        /// NewDomainUser; HydrateRegistrationFromXml is its reading counterpart. The third argument
        /// of each SetValue call is a per-field default handed to the utility helper, matching the
        /// empty value of that field's type (false, null, 0L or Guid.Empty).
        /// </summary>
        public XElement CreateRegistrationXml(NewDomainUser newDomainUser)
        {
            XElement root = new XElement("RegistrationInfo");

            root.SetValue("RegistrationIsNew", newDomainUser.RegistrationIsNew, false);
            root.SetValue("RegisteredFirstName", newDomainUser.RegisteredFirstName, null);
            root.SetValue("RegisteredLastName", newDomainUser.RegisteredLastName, null);
            root.SetValue("RegisteredEmailAddress", newDomainUser.RegisteredEmailAddress, null);
            root.SetValue("RegisteredAccountId", newDomainUser.RegisteredAccountId, 0L);
            root.SetValue("RegisteredPersonId", newDomainUser.RegisteredPersonId, Guid.Empty);
            root.SetValue("RegisteredDomainId", newDomainUser.RegisteredDomainId, 0L);
            root.SetValue("DomainKey", newDomainUser.DomainKey, null);
            // RegistrationType is the one registration field written without a default argument;
            // on reading, DomainRegistrationType.New is the fallback given to GetEnum.
            root.SetValue("RegistrationType", newDomainUser.RegistrationType);
            root.SetValue("OriginatingCompanyName", newDomainUser.OriginatingCompanyName, null);

            // The company block is emitted only for a non-null RegisteredCompany, which lets the
            // reader treat a missing element as no company and leave the property untouched.
            if (newDomainUser.RegisteredCompany != null)
            {
                XElement xCompany = new XElement("RegisteredCompany");
                xCompany.SetValue("Id", newDomainUser.RegisteredCompany.Id, 0L);
                xCompany.SetValue("DomainKey", newDomainUser.RegisteredCompany.DomainKey, null);
                xCompany.SetValue("CommunityKey", newDomainUser.RegisteredCompany.CommunityKey, null);
                xCompany.SetValue("Name", newDomainUser.RegisteredCompany.Name, null);
                xCompany.SetValue("CurrencyCode", newDomainUser.RegisteredCompany.CurrencyCode, null);
                AddressLoader xAddressLoader = new AddressLoader();
                // The address element is named PrimaryAddress here, and HydrateRegistrationFromXml
                // looks it up by that same name, so the two strings must change together.
                xCompany.Add(xAddressLoader.CreateXml(newDomainUser.RegisteredCompany.PrimaryAddress, "PrimaryAddress"));
                root.Add(xCompany);
            }

            return root;
        }

        /// <summary>
        /// Public so registration data can be filled from XML apart from a full load. Scalar fields
        /// are always assigned from the helper results, but RegisteredCompany is replaced only when
        /// a RegisteredCompany element exists, so an earlier value survives when it is absent.
        /// </summary>
        public void HydrateRegistrationFromXml(NewDomainUser newDomainUser, XElement registrationXml)
        {
            newDomainUser.RegistrationIsNew = registrationXml.GetBool("RegistrationIsNew");
            newDomainUser.RegisteredFirstName = registrationXml.GetString("RegisteredFirstName");
            newDomainUser.RegisteredLastName = registrationXml.GetString("RegisteredLastName");
            newDomainUser.RegisteredEmailAddress = registrationXml.GetString("RegisteredEmailAddress");
            newDomainUser.RegisteredAccountId = registrationXml.GetLong("RegisteredAccountId");
            newDomainUser.RegisteredPersonId = registrationXml.GetGuid("RegisteredPersonId");
            newDomainUser.RegisteredDomainId = registrationXml.GetLong("RegisteredDomainId");
            newDomainUser.DomainKey = registrationXml.GetString("DomainKey");
            newDomainUser.RegistrationType = registrationXml.GetEnum<DomainRegistrationType>("RegistrationType", DomainRegistrationType.New);
            newDomainUser.OriginatingCompanyName = registrationXml.GetString("OriginatingCompanyName");

            XElement registeredCompany = registrationXml.Element("RegisteredCompany");
            if (registeredCompany != null)
            {
                // The company is built completely, address included, before it is assigned, so
                // within this method newDomainUser.RegisteredCompany never points at a half-filled
                // object.
                CompanyRegistration company = new CompanyRegistration()
                {
                    Id = registeredCompany.GetLong("Id"),
                    DomainKey = registeredCompany.GetString("DomainKey"),
                    CommunityKey = registeredCompany.GetString("CommunityKey"),
                    Name = registeredCompany.GetString("Name"),
                    CurrencyCode = registeredCompany.GetString("CurrencyCode")
                };

                // A company without a PrimaryAddress element keeps the default PrimaryAddress of a
                // new CompanyRegistration.
                XElement address = registeredCompany.Element("PrimaryAddress");
                if (address != null)
                {
                    AddressLoader xAddressLoader = new AddressLoader();
                    company.PrimaryAddress = xAddressLoader.CreateFromXml(address);
                }

                newDomainUser.RegisteredCompany = company;
            }
        }

        /// <summary>
        /// Reads the flat fields first, then the optional nested keys and the registration block;
        /// each nested part is skipped when its element is missing, leaving that property as it was
        /// on the passed-in object.
        /// </summary>
        protected override void createFromXml(XElement newdomainUserXml, NewDomainUser newDomainUser)
        {
            newDomainUser.PersonId = newdomainUserXml.GetGuid("PersonId");
            newDomainUser.CompanyName = newdomainUserXml.GetString("CompanyName");
            newDomainUser.CultureCode = newdomainUserXml.GetString("CultureCode");
            newDomainUser.DomainId = newdomainUserXml.GetLong("DomainId");
            newDomainUser.DomainContactId = newdomainUserXml.GetLong("DomainContactId");
            newDomainUser.InviteDomainContactId = newdomainUserXml.GetLong("InviteDomainContactId");
            newDomainUser.DomainContactDomainId = newdomainUserXml.GetLong("DomainContactDomainId");
            newDomainUser.DomainUserId = newdomainUserXml.GetLong("DomainUserId");
            newDomainUser.EmailAddress = newdomainUserXml.GetString("EmailAddress");
            newDomainUser.ErrorContent = newdomainUserXml.GetString("ErrorContent");
            newDomainUser.FirstName = newdomainUserXml.GetString("FirstName");
            newDomainUser.FooterContent = newdomainUserXml.GetString("FooterContent");
            newDomainUser.HeaderContent = newdomainUserXml.GetString("HeaderContent");
            newDomainUser.InDomainCompany = newdomainUserXml.GetBool("InDomainCompany");
            newDomainUser.InitiatorContactName = newdomainUserXml.GetString("InitiatorContactName");
            newDomainUser.InitiatorDomainUserId = newdomainUserXml.GetLong("InitiatorDomainUserId");
            newDomainUser.InitiatorEmailAddress = newdomainUserXml.GetString("InitiatorEmailAddress");
            newDomainUser.LastName = newdomainUserXml.GetString("LastName");
            newDomainUser.OriginatingCompanyName = newdomainUserXml.GetString("OriginatingCompanyName");
            newDomainUser.PendingDomainUserId = newdomainUserXml.GetLong("PendingDomainUserId");
            newDomainUser.AssignmentToken = newdomainUserXml.GetString("AssignmentToken");

            // Each key is wrapped in a container (CommunityContactKey, CommunityCompanyKey,
            // WorkflowKey) that holds a child named Key; both levels are null-checked, so a
            // container without its Key child is ignored rather than causing a failure.
            XElement communityContactKeyXml = newdomainUserXml.Element("CommunityContactKey");
            if(communityContactKeyXml != null)
            {
                XElement keyXml = communityContactKeyXml.Element("Key");
                if(keyXml != null)
                {
                   EntityKeyLoader keyLoader = new EntityKeyLoader();
                   newDomainUser.CommunityContactKey = keyLoader.CreateFromXml( keyXml );
                }
            }

            XElement communityCompanyKeyXml = newdomainUserXml.Element("CommunityCompanyKey");
            if (communityCompanyKeyXml != null)
            {
                XElement keyXml = communityCompanyKeyXml.Element("Key");
                if (keyXml != null)
                {
                    EntityKeyLoader keyLoader = new EntityKeyLoader();
                    newDomainUser.CommunityCompanyKey = keyLoader.CreateFromXml(keyXml);
                }
            }

            XElement workflowKeyXml = newdomainUserXml.Element("WorkflowKey");
            if(workflowKeyXml != null)
            {
                XElement keyXml = workflowKeyXml.Element("Key");
                if(keyXml != null)
                {
                    EntityKeyLoader keyLoader = new EntityKeyLoader();
                    newDomainUser.WorkflowKey = keyLoader.CreateFromXml( keyXml );
                }
            }

            // RegistrationInfo is always written by createXml, but this null check still lets XML
            // without it be read.
            XElement registrationInfoXml = newdomainUserXml.Element("RegistrationInfo");
            if(registrationInfoXml != null)
            {
                HydrateRegistrationFromXml(newDomainUser, registrationInfoXml);
            }
        }

        /// <summary>
        /// Writes the scalar fields with the same SetValue default pattern as
        /// CreateRegistrationXml, then the optional key containers, then the registration block.
        /// </summary>
        protected override void createXml(NewDomainUser newDomainUser, XElement newDomainUserXml)
        {
            newDomainUserXml.SetValue("PersonId", newDomainUser.PersonId, Guid.Empty);
            newDomainUserXml.SetValue("CompanyName", newDomainUser.CompanyName, null);
            newDomainUserXml.SetValue("CultureCode", newDomainUser.CultureCode, null);
            newDomainUserXml.SetValue("DomainContactId", newDomainUser.DomainContactId, 0L);
            newDomainUserXml.SetValue("InviteDomainContactId", newDomainUser.InviteDomainContactId, 0L);
            newDomainUserXml.SetValue("DomainContactDomainId", newDomainUser.DomainContactDomainId, 0L);
            newDomainUserXml.SetValue("DomainId", newDomainUser.DomainId, 0L);
            newDomainUserXml.SetValue("DomainUserId", newDomainUser.DomainUserId, 0L);
            newDomainUserXml.SetValue("EmailAddress", newDomainUser.EmailAddress, null);
            newDomainUserXml.SetValue("ErrorContent", newDomainUser.ErrorContent, null);
            newDomainUserXml.SetValue("FirstName", newDomainUser.FirstName, null);
            newDomainUserXml.SetValue("FooterContent", newDomainUser.FooterContent, null);
            newDomainUserXml.SetValue("HeaderContent", newDomainUser.HeaderContent, null);
            newDomainUserXml.SetValue("InDomainCompany", newDomainUser.InDomainCompany, false);
            newDomainUserXml.SetValue("InitiatorContactName", newDomainUser.InitiatorContactName, null);
            newDomainUserXml.SetValue("InitiatorDomainUserId", newDomainUser.InitiatorDomainUserId, 0L);
            newDomainUserXml.SetValue("InitiatorEmailAddress", newDomainUser.InitiatorEmailAddress, null);
            newDomainUserXml.SetValue("LastName", newDomainUser.LastName, null);
            newDomainUserXml.SetValue("OriginatingCompanyName", newDomainUser.OriginatingCompanyName, null);
            newDomainUserXml.SetValue("PendingDomainUserId", newDomainUser.PendingDomainUserId, 0L);
            newDomainUserXml.SetValue("AssignmentToken", newDomainUser.AssignmentToken, null);

            // The reader expects the element produced by EntityKeyLoader.CreateXml to be named Key
            // inside this container, so that output name and these container names together form
            // the contract for the round trip.
            if( newDomainUser.CommunityContactKey != null )
            {
              XElement communityContact = new XElement( "CommunityContactKey" );
              EntityKeyLoader keyLoader = new EntityKeyLoader();
              communityContact.Add( keyLoader.CreateXml( newDomainUser.CommunityContactKey ) );
              newDomainUserXml.Add( communityContact );
            }

            if( newDomainUser.CommunityCompanyKey != null )
            {
              XElement communityCompany = new XElement( "CommunityCompanyKey" );
              EntityKeyLoader keyLoader = new EntityKeyLoader();
              communityCompany.Add( keyLoader.CreateXml( newDomainUser.CommunityCompanyKey ) );
              newDomainUserXml.Add( communityCompany );
            }

            if( newDomainUser.WorkflowKey != null )
            {
              XElement workflow = new XElement( "WorkflowKey" );
              EntityKeyLoader keyLoader = new EntityKeyLoader();
              workflow.Add( keyLoader.CreateXml( newDomainUser.WorkflowKey ) );
              newDomainUserXml.Add( workflow );
            }

            // Appended unconditionally, so every serialized NewDomainUser carries a
            // RegistrationInfo element even when all registration fields are empty.
            newDomainUserXml.Add( CreateRegistrationXml( newDomainUser ) );
        }
    }
}
