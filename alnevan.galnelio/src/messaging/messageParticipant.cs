/*
 * Holds one participant of a message: who it is, through an email address, community or local
 * contact keys, an embedded contact, or group and domain values, plus its participant type and its
 * own key. Every constructor gives Key a new EntityKey, which copies the source key only when the
 * copy constructor is asked to and the source key exists. The static NotEqual compares two
 * participants only by their email address text.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.contact;
using alnevan.galnelio.email;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.messaging
{
    /// <summary>
    /// The data contract name starts with a lowercase letter, and serialized output uses that exact
    /// name, so changing it changes the serialized form.
    /// </summary>
    [DataContract(Name = "messageParticipant", Namespace = AlnevanConstant.AlnevanNamespace)]
    public class MessageParticipant
    {
        /// <summary>
        /// None of these fields is initialised here, so reference fields start null except Key,
        /// which every constructor sets.
        /// </summary>
        private EntityKey _key;
        private MessageParticipantType _participantType;
        private EmailAddress _emailAddress;
        private EntityKey _communityContactKey;
        private EntityKey _localContactKey;
        private string _groupName;
        private long _groupId;
        private long _groupPartitionId;
        private string _label;
        private string _domainKey;
        private string _personalDomainKey;
        private Contact _contact;

        [DataMember()]
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [DataMember()]
        public MessageParticipantType ParticipantType
        {
            get { return _participantType; }
            set { _participantType = value; }
        }

        /// <summary>
        /// The email address in the correspondence.
        /// </summary>
        [DataMember()]
        public EmailAddress EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        /// <summary>
        /// The key to the contact from the Community Contact list.
        /// </summary>
        [DataMember()]
        public EntityKey CommunityContactKey
        {
            get { return _communityContactKey; }
            set { _communityContactKey = value; }
        }

        /// <summary>
        /// The key to the contact from a local address book.
        /// </summary>
        [DataMember()]
        public EntityKey LocalContactKey
        {
            get { return _localContactKey; }
            set { _localContactKey = value; }
        }

        /// <summary>
        /// The name of the group.
        /// </summary>
        [DataMember()]
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        /// <summary>
        /// The ID of the group.
        /// </summary>
        [DataMember()]
        public long GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        /// <summary>
        /// The partition ID of the group.
        /// </summary>
        [DataMember()]
        public long GroupPartitionId
        {
            get { return _groupPartitionId; }
            set { _groupPartitionId = value; }
        }

        /// <summary>
        /// Used for display purposes.
        /// </summary>
        [DataMember()]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// The domain key of the participant.
        /// </summary>
        [DataMember]
        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        /// <summary>
        /// The domain key of the personal domain containing the contact participant.
        /// </summary>
        [DataMember]
        public string PersonalDomainKey
        {
            get { return _personalDomainKey; }
            set { _personalDomainKey = value; }
        }

        /// <summary>
        /// The contact for this participant.
        /// </summary>
        [DataMember]
        public Contact Contact
        {
            get { return _contact; }
            set { _contact = value; }
        }

        /// <summary>
        /// The parameterless form defaults the type to EmailAddress; GetParticipantFromEntity keeps
        /// this default when the entity has no Type attribute.
        /// </summary>
        public MessageParticipant()
        {
            ParticipantType = MessageParticipantType.EmailAddress;
            Key = new EntityKey();
        }

        public MessageParticipant(MessageParticipantType participantType)
        {
            ParticipantType = participantType;
            Key = new EntityKey();
        }

        /// <summary>
        /// Value fields and Contact are assigned as they are, EmailAddress is rebuilt with the
        /// EmailAddress copy constructor, and the keys are rebuilt only when copyKeys is true. With
        /// copyKeys false, Key becomes a new EntityKey and both contact keys stay null. A null
        /// source throws NullReferenceException on the first line.
        /// </summary>
        public MessageParticipant(MessageParticipant messageParticipant, bool copyKeys)
        {
            ParticipantType = messageParticipant.ParticipantType;
            GroupName = messageParticipant.GroupName;
            GroupId = messageParticipant.GroupId;
            GroupPartitionId = messageParticipant.GroupPartitionId;
            Label = messageParticipant.Label;
            DomainKey = messageParticipant.DomainKey;
            PersonalDomainKey = messageParticipant.PersonalDomainKey;
            Contact = messageParticipant.Contact;
            
            // Key is also a new EntityKey when copyKeys is true but the source Key is null, so the
            // copy never ends up with a null Key.
            Key = copyKeys && messageParticipant.Key != null ? new EntityKey(messageParticipant.Key) : new EntityKey();
            
            if (messageParticipant.EmailAddress != null)
            {
                EmailAddress = new EmailAddress(messageParticipant.EmailAddress);
            }

            if (copyKeys && messageParticipant.CommunityContactKey != null)
            {
                CommunityContactKey = new EntityKey(messageParticipant.CommunityContactKey);
            }

            if (copyKeys && messageParticipant.LocalContactKey != null)
            {
                LocalContactKey = new EntityKey(messageParticipant.LocalContactKey);
            }
        }

        public static bool NotEqual(MessageParticipant messageParticipant1, MessageParticipant messageParticipant2)
        {
            if (messageParticipant1 == null)
            {
                return true; // is not equal.
            }

            if (messageParticipant2 == null)
            {
                return true; // is not equal.
            }

            if (messageParticipant1.EmailAddress == null)
            {
                return true; // is not equal.
            }

            if (messageParticipant2.EmailAddress == null)
            {
                return true; // is not equal.
            }

            if (string.IsNullOrEmpty(messageParticipant1.EmailAddress.Address))
            {
                return true;
            }

            if (string.IsNullOrEmpty(messageParticipant2.EmailAddress.Address))
            {
                return true;
            }

            return messageParticipant1.EmailAddress.Address != messageParticipant2.EmailAddress.Address;
        }
    }
}
