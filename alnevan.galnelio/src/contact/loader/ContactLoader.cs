/*
 * Converts Contact objects to and from two other forms. The XML form is read by createFromXml and
 * written by createXml, which override LoaderBase members. The generic Entity form is handled by
 * CreateEntityFromContact and CreateFromEntity. Nested parts go to other loaders: EntityKeyLoader
 * for the key and community key, CompanyLoader for the company, and GroupLoader for the group
 * list. The XML and Entity forms carry different sets of fields, so a Contact sent through one
 * form and back need not keep every property.
 */
using System;
using System.ServiceModel;
using System.Xml.Linq;
using System.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.company;
using alnevan.galnelio.company.loader;
using alnevan.galnelio.contact;
using alnevan.galnelio.email;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file;
using alnevan.galnelio.group;
using alnevan.galnelio.group.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.contact.loader
{
    public class ContactLoader : LoaderBase<Contact>                   
    {
        /// <summary>
        /// Passes the element names for a single contact and for a contact list, along with the
        /// session, up to LoaderBase.
        /// </summary>
        public ContactLoader(SessionInstance session)
            : base(GalnelioConstants.Names.XmlNames.Contact, GalnelioConstants.Names.XmlNames.Contacts, session)
        {
        }        

        /// <summary>
        /// Fills an already constructed contact from its element. Plain values come from attributes
        /// through GetString, GetBool and GetDateTime, and nested objects come from child elements.
        /// A missing child element leaves the matching property as the Contact had it.
        /// </summary>
        protected override void createFromXml(XElement contactXml, Contact contact)
        {
            contact.EmailAddress = contactXml.GetString(GalnelioConstants.Names.Custom.EmailAddress);

            contact.FirstName = contactXml.GetString(GalnelioConstants.Names.Custom.FirstName);
            contact.LastName = contactXml.GetString(GalnelioConstants.Names.Custom.LastName);
            contact.IsPublished = contactXml.GetBool(GalnelioConstants.Names.Custom.IsPublished);
            contact.IsPersonal = contactXml.GetBool(GalnelioConstants.Names.Custom.IsPersonal);
            contact.Title = contactXml.GetString(GalnelioConstants.Names.Custom.Title);
            contact.ShortLabel = contactXml.GetString(GalnelioConstants.Names.Custom.ShortLabel);
            contact.LongLabel = contactXml.GetString(GalnelioConstants.Names.Custom.LongLabel);
            contact.DetailLabel = contactXml.GetString(GalnelioConstants.Names.Custom.DetailLabel);
            contact.ContactCompanyLabel = contactXml.GetString(GalnelioConstants.Names.Custom.ContactCompanyLabel);
            contact.CompanyContactLabel = contactXml.GetString(GalnelioConstants.Names.Custom.CompanyContactLabel);

            // The key is optional. createXml leaves it out when the key is null or empty, so
            // reading that XML back keeps the contact's existing Key.
            var key = contactXml.Element(GalnelioConstants.Names.XmlNames.Key);
            if (key != null)
            {
                var entityKeyLoader = new EntityKeyLoader();
                contact.Key = entityKeyLoader.CreateFromXml(key);
            }


            // The community key sits one level deeper, as a Key element inside a CommunityKey
            // wrapper, which matches what createXml writes.
            var communityKeyXml = contactXml.Element(GalnelioConstants.Names.XmlNames.CommunityKey);
            if (communityKeyXml != null)
            {
                var communityKey = communityKeyXml.Element(GalnelioConstants.Names.XmlNames.Key);
                var entityKeyLoader = new EntityKeyLoader();
                contact.CommunityKey = entityKeyLoader.CreateFromXml(communityKey);
            }

            contact.IsInSyncWithCommunity = contactXml.GetBool(GalnelioConstants.Names.Custom.IsInSyncWithCommunity);

            contact.IsPublished = contactXml.GetBool(GalnelioConstants.Names.Custom.IsPublished);
            contact.AccountInvitationSentDateTime = contactXml.GetDateTime(GalnelioConstants.Names.Custom.AccountInvitationSentDateTime);

            var session = this.Session;


            // Only the company element's presence is checked here; building the Company from it is
            // left to CompanyLoader.
            var companyXml = contactXml.Element(GalnelioConstants.Names.XmlNames.Company);
            if( companyXml != null )
            {
                CompanyLoader companyLoader = new CompanyLoader();
                contact.Company = companyLoader.CreateFromXml(companyXml);
            }

            // GroupLoader yields a sequence, and ToList turns it into the concrete list that
            // Groups holds.
            var groupsXml = contactXml.Element(GalnelioConstants.Names.XmlNames.Groups);
            if (groupsXml != null)
            {
                var groupLoader = new GroupLoader();
                contact.Groups = groupLoader.CreateListFromXml(groupsXml).ToList();
            }
        }

        /// <summary>
        /// Builds a generic Entity of a fixed contact type name. Only the email, the names, the two
        /// company labels, the two flags, the photo and PersonId are written. Title, the short,
        /// long and detail labels, the company, the groups and the community data are not.
        /// </summary>
        public Entity CreateEntityFromContact(Contact contact)
        {
            var entity = new Entity("alnevan_PeopleManager.alnevan_Contact");

            entity.AddAttribute(GalnelioConstants.Names.Custom.EmailAddress, EntityAttributeDataType.Text, contact.EmailAddress);

            entity.AddAttribute(GalnelioConstants.Names.Custom.FirstName, EntityAttributeDataType.Text, contact.FirstName);
            entity.AddAttribute(GalnelioConstants.Names.Custom.LastName, EntityAttributeDataType.Text, contact.LastName);
            entity.AddAttribute(GalnelioConstants.Names.Custom.CompanyContactLabel, EntityAttributeDataType.Text, contact.CompanyContactLabel);
            entity.AddAttribute(GalnelioConstants.Names.Custom.ContactCompanyLabel, EntityAttributeDataType.Text, contact.ContactCompanyLabel);
            entity.AddAttribute(GalnelioConstants.Names.Custom.IsPersonal, EntityAttributeDataType.Boolean, contact.IsPersonal);
            entity.AddAttribute(GalnelioConstants.Names.Custom.IsPublished, EntityAttributeDataType.Boolean, contact.IsPublished);

            // The photo is set only when present, so a contact without one gets no file value on
            // the entity.
            if (contact.ProfilePhoto != null)
            {
                entity.SetValueFile(GalnelioConstants.Names.Custom.ProfilePhoto, contact.ProfilePhoto);
            }

            var personId = contact.PersonId;
            // Unlike the photo, PersonId is added without a null check.
            entity.AddAttribute(GalnelioConstants.Names.Custom.PersonId, EntityAttributeDataType.Guid, contact.PersonId);

            // The entity takes the contact's Key, so both refer to the same stored record.
            entity.Key = contact.Key;
            return entity;
        }

        /// <summary>
        /// Works in reverse of CreateEntityFromContact, and a null entity returns null. Each string
        /// cast turns a null attribute value into a null string, and throws InvalidCastException if
        /// the attribute holds a non-string.
        /// </summary>
        public Contact CreateFromEntity(Entity entity)
        {
            if (entity == null)
                return null;

            var contact = new Contact
            {
                Key = entity.Key,
                EmailAddress = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.EmailAddress),
                FirstName = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.FirstName),
                LastName = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.LastName),
                ShortLabel = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.ShortLabel),
                LongLabel = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.LongLabel),
                DetailLabel = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.DetailLabel),
                CompanyContactLabel = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.CompanyContactLabel),
                ContactCompanyLabel = (string)entity.GetAttributeValue(GalnelioConstants.Names.Custom.ContactCompanyLabel)
            };

            // The company attribute is treated as an EntitySet, and only its first entity is
            // converted. An empty set hands null to CompanyLoader.CreateFromEntity.
            var companyId = entity.GetAttributeValue(GalnelioConstants.Names.Custom.Company);
            if (companyId != null)
            {
                var loader = new CompanyLoader();
                contact.Company = loader.CreateFromEntity( ((EntitySet)companyId).Entities.FirstOrDefault());
            }

            // Flags are set only when the attribute has a value, so a missing one leaves the
            // Contact's default. A value that is not a bool throws on the unboxing cast.
            var isPersonalValue = entity.GetAttributeValue(GalnelioConstants.Names.Custom.IsPersonal);
            if (isPersonalValue != null)
            {
                contact.IsPersonal = (bool)isPersonalValue;
            }
            var isPublishedValue = entity.GetAttributeValue(GalnelioConstants.Names.Custom.IsPublished);
            if (isPublishedValue != null)
            {
                contact.IsPublished = (bool)isPublishedValue;
            }


            // The photo is read from the attribute object itself, not its value. FileHelper first
            // picks the current file entity from it, then turns that entity into the file item.
            var profilePhoto = entity.GetAttribute(GalnelioConstants.Names.Custom.ProfilePhoto);
            if (profilePhoto != null)
            {
                var fileEntity = FileHelper.GetCurrentFileEntityFromEntityAttributeSingle(profilePhoto);
                contact.ProfilePhoto = FileHelper.GetFileItemFromFileDataEntity(fileEntity);

            }

            // PersonId is unboxed as a Guid only when present; a value of another type throws.
            var personIdValue = entity.GetAttributeValue(GalnelioConstants.Names.Custom.PersonId);
            if (personIdValue != null)
            {
                contact.PersonId = (Guid)personIdValue;
            }

            return contact;
        }

        /// <summary>
        /// Writes Key, CommunityKey, Company and Groups as child elements in that order, and
        /// everything else as attributes. XElement.SetAttributeValue removes the attribute when
        /// given null, so null strings produce no attribute rather than an empty one.
        /// </summary>
        protected override void createXml(Contact contact, XElement contactXml)
        {
            // An empty key is skipped just as a null one is, so createFromXml then finds no Key
            // element.
            if( contact.Key != null && !contact.Key.IsEmpty() )
                contactXml.Add(new EntityKeyLoader().CreateXml(contact.Key));

            if (contact.CommunityKey != null)
            {

                // The wrapper lets createFromXml tell the community key's Key element apart from
                // the contact's own direct Key child.
                var communityKeyXml = new XElement(GalnelioConstants.Names.XmlNames.CommunityKey);
                communityKeyXml.Add(new EntityKeyLoader().CreateXml(contact.CommunityKey));



                contactXml.Add(communityKeyXml);
            }


         

            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.IsInSyncWithCommunity, contact.IsInSyncWithCommunity);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.IsPublished, contact.IsPublished);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.AccountInvitationSentDateTime, contact.AccountInvitationSentDateTime);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.EmailAddress, contact.EmailAddress);
    
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.FirstName, contact.FirstName);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.LastName, contact.LastName);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.IsPersonal, contact.IsPersonal);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.Title, contact.Title);

            // Only a null Company or Groups skips its element. An empty Groups list is still
            // passed to CreateListXml.
            if( contact.Company != null)
            {
                CompanyLoader companyLoader = new CompanyLoader();
                contactXml.Add(companyLoader.CreateXml(contact.Company));
            }

            if (contact.Groups != null)
            {
                var groupLoader = new GroupLoader();
                contactXml.Add(groupLoader.CreateListXml(contact.Groups));
            }

            // createFromXml reads back all five labels written here.
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.ShortLabel, contact.ShortLabel);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.DetailLabel, contact.DetailLabel);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.LongLabel, contact.LongLabel);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.CompanyContactLabel, contact.CompanyContactLabel);
            contactXml.SetAttributeValue(GalnelioConstants.Names.Custom.ContactCompanyLabel, contact.ContactCompanyLabel);
        }
    }
}
