/*
 * Converts a Message to and from XML. Participant lists, the sender, attachments and documents are
 * nested elements handled by MessageParticipantLoader, FileItemLoader and MessageDocumentLoader,
 * while body, subject, dates, flags and identifiers are plain value elements. Reading assigns a
 * collection only when its container element exists. Writing emits a container only when the
 * collection is non-null and non-empty, so an empty list is written as nothing and, on reading,
 * the property is left unassigned.
 */
using System.Linq;
using System.Text;
using alnevan.galnelio.loader;
using System.Xml.Linq;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.file;
using alnevan.galnelio.entity;
using alnevan.galnelio.messaging;
using alnevan.galnelio.session;

namespace alnevan.galnelio.messaging.loader
{
    public class MessageLoader : LoaderBase<Message>
    {
        public MessageLoader()
            : base("Message", "Messages")
        {

        }
        
        protected override void createFromXml(XElement messageXml, Message message)
        {
            // One participant loader serves the sender and all four participant lists; each list
            // is read from its own container element whose children are named "Participant".
            MessageParticipantLoader messageParticipantLoader = new MessageParticipantLoader();

            // AssignedTo is read first and, like each list below, replaces the message's list only
            // when its element is present.
            XElement assignedToParticipantsXml = messageXml.Element("AssignedTo");
            if (assignedToParticipantsXml != null)
            {

                // ToList turns the sequence returned by the loader into a concrete list before it
                // is stored on the message.
                message.AssignedTo = messageParticipantLoader.CreateListFromXml(assignedToParticipantsXml, "Participant").ToList();
            }

            XElement messageFromParticipantXml = messageXml.Element("FromParticipant");

            if (messageFromParticipantXml != null)
            {
                // The sender is a single participant element, not a list, so it goes through
                // CreateFromXml directly.
                message.FromParticipant = messageParticipantLoader.CreateFromXml(messageFromParticipantXml);
            }

            XElement toParticipantsXml = messageXml.Element("ToParticipants");

            if (toParticipantsXml != null)
            {
                message.ToParticipants = messageParticipantLoader.CreateListFromXml(toParticipantsXml, "Participant").ToList();
            }
                    

            XElement ccParticipantsXml = messageXml.Element("CcParticipants");

            if (ccParticipantsXml != null)
            {
                message.CcParticipants = messageParticipantLoader.CreateListFromXml(ccParticipantsXml, "Participant").ToList();
            }

            XElement bccParticipantsXml = messageXml.Element("BccParticipants");

            if (bccParticipantsXml != null)
            {
                message.BccParticipants = messageParticipantLoader.CreateListFromXml(bccParticipantsXml, "Participant").ToList();
            }

            XElement attachmentsXml = messageXml.Element("Attachments");
            if (attachmentsXml != null)
            {
                // Attachments are read from the "File" children of the "Attachments" container.
                FileItemLoader fileItemLoader = new FileItemLoader(null);
                message.Attachments = fileItemLoader.CreateListFromXml(attachmentsXml, "File").ToList();
            }

            XElement documentsXml = messageXml.Element("Documents");

            if (documentsXml != null)
            {
                MessageDocumentLoader messageDocumentLoader = new MessageDocumentLoader();
                // No element names are passed here; the container read above is "Documents", the
                // plural name MessageDocumentLoader gives its base.
                message.Documents = messageDocumentLoader.CreateListFromXml(documentsXml).ToList();
            }
            
            message.Body = messageXml.GetString("Body");
            message.Folder = messageXml.GetString("Folder");
            message.Id = messageXml.GetLong("Id");
            message.PartitionName = messageXml.GetString("PartitionName");
            message.ReadDateTime = messageXml.GetDateTime("ReadDateTime");
            message.ReceivedDateTime = messageXml.GetDateTime("ReceivedDateTime");
            message.SourceType = messageXml.GetString("SourceType");
            message.Subject = messageXml.GetString("Subject");
            message.ForwardFromOutlookClient = messageXml.GetBool("ForwardFromOutlookClient");
            message.OutlookSender = messageXml.GetString("OutlookSender");
            message.CultureCode = messageXml.GetString("CultureCode");
            message.DisableSubjectTemplatization = messageXml.GetBool("DisableSubjectTemplatization");
            // These two reads pass null as an extra argument to GetString, unlike every other
            // string read in this method.
            message.EmailBody = messageXml.GetString("EmailBody", null);
            message.EmailSubject = messageXml.GetString("EmailSubject", null);
        }

        protected override void createXml(Message message, XElement messageXml)
        {
            // Each collection below is written only when it is non-null and holds at least one
            // item. It uses the same container and item names the read side expects, for example
            // an AssignedTo element containing Participant elements.
            MessageParticipantLoader messageParticipantLoader = new MessageParticipantLoader();

            if (message.AssignedTo != null && message.AssignedTo.Any())
            {
                messageXml.Add(messageParticipantLoader.CreateListXml(message.AssignedTo, "AssignedTo", "Participant"));
            }

            // The sender needs only a null check; it is written as a single "FromParticipant"
            // element.
            if (message.FromParticipant != null)
            {
                messageXml.Add(messageParticipantLoader.CreateXml(message.FromParticipant, "FromParticipant"));
            }

            if (message.ToParticipants != null && message.ToParticipants.Any())
            {
                messageXml.Add(messageParticipantLoader.CreateListXml(message.ToParticipants, "ToParticipants", "Participant"));
            }

            if (message.CcParticipants != null && message.CcParticipants.Any())
            {
                messageXml.Add(messageParticipantLoader.CreateListXml(message.CcParticipants, "CcParticipants", "Participant"));
            }

            if (message.BccParticipants != null && message.BccParticipants.Any())
            {
                messageXml.Add(messageParticipantLoader.CreateListXml(message.BccParticipants, "BccParticipants", "Participant"));
            }

            if (message.Attachments != null && message.Attachments.Any())
            {
                FileItemLoader fileItemLoader = new FileItemLoader(null);
                messageXml.Add(fileItemLoader.CreateListXml(message.Attachments, "Attachments", "File"));
            }

            if (message.Documents != null && message.Documents.Any())
            {
                MessageDocumentLoader messageDocumentLoader = new MessageDocumentLoader();
                messageXml.Add(messageDocumentLoader.CreateListXml(message.Documents));
            }

                        
            // Scalar elements are set after the nested ones, and SetValue is called for each field
            // whether or not its value is null or a default.
            messageXml.SetValue("Body", message.Body);
            messageXml.SetValue("Folder", message.Folder);
            messageXml.SetValue("Id", message.Id);
            messageXml.SetValue("PartitionName", message.PartitionName);
            messageXml.SetValue("ReadDateTime", message.ReadDateTime);
            messageXml.SetValue("ReceivedDateTime", message.ReceivedDateTime);
            messageXml.SetValue("SourceType", message.SourceType);
            messageXml.SetValue("Subject", message.Subject);
            // The boolean flags and dates are passed as typed values; the matching reads use
            // GetBool and GetDateTime.
            messageXml.SetValue("ForwardFromOutlookClient", message.ForwardFromOutlookClient);
            messageXml.SetValue("OutlookSender", message.OutlookSender);
            messageXml.SetValue("CultureCode", message.CultureCode);
            messageXml.SetValue("DisableSubjectTemplatization", message.DisableSubjectTemplatization);
            messageXml.SetValue("EmailBody", message.EmailBody);
            messageXml.SetValue("EmailSubject", message.EmailSubject);
        }
    }
}
