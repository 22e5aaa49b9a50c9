/*
 * Converts a MessageParticipant to and from XML and builds one from a generic Entity. The XML side
 * carries the participant type, email address, two contact keys, an embedded contact and the group
 * and domain fields. Keys and contacts are delegated to EntityKeyLoader and ContactLoader, which
 * receive this loader's Session. GetParticipantFromEntity is static and copies only the attributes
 * the entity actually has, leaving constructor defaults for the rest.
 */
using alnevan.galnelio.loader;
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.contact;
using alnevan.galnelio.email;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.messaging.loader
{
    public class MessageParticipantLoader : LoaderBase<MessageParticipant>
    {
        public MessageParticipantLoader()
            : base("Participant", "Participants")
        {

        }

        /// <summary>
        /// The participant's Key is not read here and is not written by createXml, so it keeps
        /// whatever the instance already holds.
        /// </summary>
        protected override void createFromXml(XElement messageParticipantXml, MessageParticipant messageParticipant)
        {
            // ParticipantType is parsed from text with EmailAddress passed as the second argument,
            // the same type the parameterless MessageParticipant constructor sets; createXml
            // writes it with ToString, so the enum names round-trip.
            messageParticipant.ParticipantType = EnumHelper<MessageParticipantType>.Parse(messageParticipantXml.GetString("ParticipantType"), MessageParticipantType.EmailAddress);

            string emailAddress = messageParticipantXml.GetString("EmailAddress");
            
            // An empty or missing address leaves EmailAddress null instead of wrapping an empty
            // string.
            if (!string.IsNullOrEmpty(emailAddress))
            {
                messageParticipant.EmailAddress = new EmailAddress(emailAddress);
            }

            XElement communityContactKeyXml = messageParticipantXml.Element("CommunityContactKey");

            if (communityContactKeyXml != null)
            {
                // A new EntityKeyLoader is made for each key, and both share this loader's
                // Session.
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session);
                messageParticipant.CommunityContactKey = entityKeyLoader.CreateFromXml(communityContactKeyXml);
            }

            XElement localContactKeyXml = messageParticipantXml.Element("LocalContactKey");

            if (localContactKeyXml != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session);
                messageParticipant.LocalContactKey = entityKeyLoader.CreateFromXml(localContactKeyXml);
            }

            XElement contactXml = messageParticipantXml.Element("Contact");
            if (contactXml != null)
            {
                // The nested contact is optional and is loaded with the same Session as the keys.
                ContactLoader contactLoader = new ContactLoader(Session);
                messageParticipant.Contact = contactLoader.CreateFromXml(contactXml);
            }

            messageParticipant.GroupName = messageParticipantXml.GetString("GroupName");
            messageParticipant.GroupId = messageParticipantXml.GetLong("GroupId");
            messageParticipant.GroupPartitionId = messageParticipantXml.GetLong("GroupPartitionId");
            messageParticipant.Label = messageParticipantXml.GetString("Label");
            messageParticipant.DomainKey = messageParticipantXml.GetString("DomainKey");
            messageParticipant.PersonalDomainKey = messageParticipantXml.GetString("PersonalDomainKey");
        }

        protected override void createXml(MessageParticipant messageParticipant, XElement messageParticipantXml)
        {
            // Written as the enum name so createFromXml can parse it back.
            messageParticipantXml.SetValue("ParticipantType", messageParticipant.ParticipantType.ToString());            
            
            // Only non-null references get elements; the group and domain values below are set
            // unconditionally.
            if (messageParticipant.EmailAddress != null)
            {
                messageParticipantXml.SetValue("EmailAddress", messageParticipant.EmailAddress);
            }

            if (messageParticipant.CommunityContactKey != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session); 
                messageParticipantXml.Add(entityKeyLoader.CreateXml(messageParticipant.CommunityContactKey, "CommunityContactKey"));
            }

            if (messageParticipant.LocalContactKey != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session);
                messageParticipantXml.Add(entityKeyLoader.CreateXml(messageParticipant.LocalContactKey, "LocalContactKey"));
            }

            if (messageParticipant.Contact != null)
            {
                ContactLoader contactLoader = new ContactLoader(Session);
                messageParticipantXml.Add(contactLoader.CreateXml(messageParticipant.Contact, "Contact"));
            }

            messageParticipantXml.SetValue("GroupName", messageParticipant.GroupName);
            messageParticipantXml.SetValue("GroupId", messageParticipant.GroupId);
            messageParticipantXml.SetValue("GroupPartitionId", messageParticipant.GroupPartitionId);
            messageParticipantXml.SetValue("Label", messageParticipant.Label);
            messageParticipantXml.SetValue("DomainKey", messageParticipant.DomainKey);
            messageParticipantXml.SetValue("PersonalDomainKey", messageParticipant.PersonalDomainKey);
        }

        /// <summary>
        /// Static, so there is no Session, and the ContactLoader below is built with null. Each
        /// attribute is copied only when entity.HasAttribute reports it, so absent attributes keep
        /// the defaults from the MessageParticipant constructor, such as ParticipantType
        /// EmailAddress. GroupId is not read from the entity and stays 0.
        /// </summary>
        public static MessageParticipant GetParticipantFromEntity(Entity entity)
        {
            MessageParticipant messageParticipant = new MessageParticipant();
            // entity.Key is assigned as it is, while the two contact keys below are built anew
            // from their text values.
            messageParticipant.Key = entity.Key;

            if (entity.HasAttribute("Contact"))
            {
                Entity contactEntity = entity.GetValueEntityFirst("Contact");
                // The attribute may exist yet yield no entity, so the contact is converted only
                // when one is returned.
                if(contactEntity != null)
                {
                    ContactLoader contactLoader = new ContactLoader(null);
                    messageParticipant.Contact = contactLoader.CreateFromEntity(contactEntity);
                }
            }

            if (entity.HasAttribute("CommunityContactKey"))
            {
                messageParticipant.CommunityContactKey = new EntityKey(entity.GetValueText("CommunityContactKey"));
            }

            if (entity.HasAttribute("DomainKey"))
            {
                messageParticipant.DomainKey = entity.GetValueText("DomainKey");
            }            

            if (entity.HasAttribute("Email"))
            {
                // Email text that is present but empty leaves EmailAddress null, matching the XML
                // read path.
                if (!string.IsNullOrEmpty(entity.GetValueText("Email")))
                {
                    messageParticipant.EmailAddress = new EmailAddress(entity.GetValueText("Email"));
                }
            }

            if (entity.HasAttribute("GroupName"))
            {
                messageParticipant.GroupName = entity.GetValueText("GroupName");
            }

            if (entity.HasAttribute("GroupPartitionId"))
            {
                // The raw value is parsed from its string form, and null or unparseable input
                // leaves 0: for example "42" gives 42, while "abc" makes TryParse fail and set 0.
                long groupPartitionId = 0;
                object o = entity.GetAttributeValue("GroupPartitionId", null);
                if (o != null)
                {
                    long.TryParse(o.ToString(), out groupPartitionId);
                }
                messageParticipant.GroupPartitionId = groupPartitionId;
            }

            if (entity.HasAttribute("Label"))
            {
                messageParticipant.Label = entity.GetValueText("Label");
            }

            if (entity.HasAttribute("LocalContactKey"))
            {
                messageParticipant.LocalContactKey = new EntityKey(entity.GetValueText("LocalContactKey"));
            }

            if (entity.HasAttribute("PersonalDomainKey"))
            {
                messageParticipant.PersonalDomainKey = entity.GetValueText("PersonalDomainKey");
            }

            if (entity.HasAttribute("Type"))
            {
                // Unlike the XML path, no second argument is passed to Parse here.
                messageParticipant.ParticipantType = EnumHelper<MessageParticipantType>.Parse(entity.GetValueText("Type"));
            }

            return messageParticipant;
        }
    }
}
