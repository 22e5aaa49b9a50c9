/*
 * Reads and writes a share participant: its type, its domain key, an optional contact, and its
 * community contact id. The contact goes through a ContactLoader created with a null session in
 * both directions. When the Contact element is absent, Contact keeps whatever the new participant
 * had, and writing skips a null contact. Missing Type falls back to ShareParticipantType.Default.
 */
using System.Xml.Linq;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.share.loader
{
    public class ShareParticipantLoader : LoaderBase<ShareParticipant>
    {
        //---------------------------------------------------------------------
        public ShareParticipantLoader() : this(null)
        {
        }

        //---------------------------------------------------------------------
        public ShareParticipantLoader(SessionInstance session) : base("Participant", "Participants", session)
        {
        }

        //---------------------------------------------------------------------
        protected override void createFromXml(XElement shareParticipantXml, ShareParticipant shareParticipant)
        {
            // An absent or unreadable Type falls back to ShareParticipantType.Default.
            shareParticipant.Type = shareParticipantXml.GetEnum("Type", ShareParticipantType.Default);
            shareParticipant.DomainKey = shareParticipantXml.GetString("DomainKey");

            XElement contactXml = shareParticipantXml.Element("Contact");
            if (contactXml != null) 
                shareParticipant.Contact = new ContactLoader(null).CreateFromXml(contactXml);

            // An explicit default of 0 applies when CommunityContactId is absent.
            shareParticipant.CommunityContactId = shareParticipantXml.GetLong("CommunityContactId", 0L);
        }

        //---------------------------------------------------------------------
        protected override void createXml(ShareParticipant shareParticipant, XElement shareParticipantXml)
        {
            shareParticipantXml.SetValue("Type", shareParticipant.Type);
            shareParticipantXml.SetValue("DomainKey", shareParticipant.DomainKey);

            // The Contact element is written only for a non-null contact, matching the optional
            // read above.
            if (shareParticipant.Contact != null) 
                shareParticipantXml.Add(new ContactLoader(null).CreateXml(shareParticipant.Contact));

            shareParticipantXml.SetValue("CommunityContactId", shareParticipant.CommunityContactId);
        }
    }
}
