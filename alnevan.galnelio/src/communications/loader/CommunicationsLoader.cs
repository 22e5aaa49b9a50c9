/*
 * Converts Communications to and from XML through LoaderBase, using the names "Communications" and
 * "Communicationss". Participants go through MessageParticipantLoader and attachments through
 * FileItemLoader. Each list sits in its own named container, with items named "Participant" or
 * "File". Only the sender, the To, Cc and Bcc lists, attachments, Body, Folder, Id, PartitionName,
 * ReceivedDateTime and Subject are written and read. AssignedTo, Documents, ReadDateTime,
 * SourceType, ForwardFromOutlookClient and OutlookSender do not appear in the XML.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.domain;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.messaging;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.communications.loader
{
	public class CommunicationsLoader : LoaderBase<Communications>
	{
		public CommunicationsLoader() 
			: base("Communications", "Communicationss")
		{
		}

		/// <summary>
		/// Each child element is optional. When one is missing, the matching property keeps
		/// whatever value the object already holds.
		/// </summary>
		protected override void createFromXml(XElement communicationsXml, Communications communications)
		{
			var messageParticipantLoader = new MessageParticipantLoader();

			XElement fromParticipantXml = communicationsXml.Element("FromParticipant");

			if (fromParticipantXml != null)
				communications.FromParticipant = messageParticipantLoader.CreateFromXml(fromParticipantXml);

			XElement toParticipantsXml = communicationsXml.Element("ToParticipants");

			if (toParticipantsXml != null)
				communications.ToParticipants = messageParticipantLoader.CreateListFromXml(toParticipantsXml, "Participant").ToList();

			XElement ccParticipantsXml = communicationsXml.Element("CcParticipants");

			if (ccParticipantsXml != null)
				communications.CcParticipants = messageParticipantLoader.CreateListFromXml(ccParticipantsXml, "Participant").ToList();

			XElement bccParticipantsXml = communicationsXml.Element("BccParticipants");

			if (bccParticipantsXml != null)
				communications.BccParticipants = messageParticipantLoader.CreateListFromXml(bccParticipantsXml, "Participant").ToList();

			XElement attachmentsXml = communicationsXml.Element("Attachments");

			if (attachmentsXml != null)
			{
				var fileItemLoader = new FileItemLoader(null);
				communications.Attachments = fileItemLoader.CreateListFromXml(attachmentsXml, "File").ToList();
			}

			// Scalar values are read with the same names that createXml writes with SetValue, so
			// the two methods stay in step.
			communications.Body = communicationsXml.GetString("Body");
			communications.Folder = communicationsXml.GetString("Folder");
			communications.Id = communicationsXml.GetLong("Id");
			communications.PartitionName = communicationsXml.GetString("PartitionName");
			communications.ReceivedDateTime = communicationsXml.GetDateTime("ReceivedDateTime");
			communications.Subject = communicationsXml.GetString("Subject");
		}

		/// <summary>
		/// This is the reverse of createFromXml, and the element names must match the ones read
		/// there. A list that is null or empty writes no container element, so on reading, that
		/// property keeps its existing value.
		/// </summary>
		protected override void createXml(Communications communications, XElement communicationsXml)
		{
			var messageParticipantLoader = new MessageParticipantLoader();

			// The sender is written under the element name "FromParticipant", which is the name
			// createFromXml looks for.
			if (communications.FromParticipant != null)
				communicationsXml.Add(messageParticipantLoader.CreateXml(communications.FromParticipant, "FromParticipant"));

			if (communications.ToParticipants != null && communications.ToParticipants.Any())
				communicationsXml.Add(messageParticipantLoader.CreateListXml(communications.ToParticipants, "ToParticipants", "Participant"));

			if (communications.CcParticipants != null && communications.CcParticipants.Any())
				communicationsXml.Add(messageParticipantLoader.CreateListXml(communications.CcParticipants, "CcParticipants", "Participant"));

			if (communications.BccParticipants != null && communications.BccParticipants.Any())
				communicationsXml.Add(messageParticipantLoader.CreateListXml(communications.BccParticipants, "BccParticipants", "Participant"));

			if (communications.Attachments != null && communications.Attachments.Any())
			{
				var fileItemLoader = new FileItemLoader(null);
				communicationsXml.Add(fileItemLoader.CreateListXml(communications.Attachments, "Attachments", "File"));
			}

			communicationsXml.SetValue("Body", communications.Body);
			communicationsXml.SetValue("Folder", communications.Folder);
			communicationsXml.SetValue("Id", communications.Id);
			communicationsXml.SetValue("PartitionName", communications.PartitionName);
			communicationsXml.SetValue("ReceivedDateTime", communications.ReceivedDateTime);
			communicationsXml.SetValue("Subject", communications.Subject);
		}
	}
}
