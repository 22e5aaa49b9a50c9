/*
 * A DataContract record of one message: sender and recipient lists, assignees, subject, body,
 * folder, partition, timestamps, attachments and documents. Every property is a DataMember, so all
 * of them take part in data-contract serialization. The constructor creates all six list
 * properties empty, so callers can add items without checking for null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using alnevan.galnelio.file;
using alnevan.galnelio.messaging;

namespace alnevan.galnelio.communications
{
	[DataContract]
	public class Communications
	{
		#region Constructors

		public Communications()
		{
			AssignedTo = new List<MessageParticipant>();
			Attachments = new List<FileItem>();
			BccParticipants = new List<MessageParticipant>();
			CcParticipants = new List<MessageParticipant>();
			Documents = new List<MessageDocument>();
			ToParticipants = new List<MessageParticipant>();
		}

		#endregion

		#region Public Properties

		[DataMember] public List<MessageParticipant> AssignedTo { get; set; }
		[DataMember] public List<FileItem> Attachments { get; set; }
		[DataMember] public List<MessageParticipant> BccParticipants { get; set; }
		[DataMember] public string Body { get; set; }
		[DataMember] public List<MessageParticipant> CcParticipants { get; set; }
		[DataMember] public List<MessageDocument> Documents { get; set; }
		[DataMember] public string Folder { get; set; }
		[DataMember] public MessageParticipant FromParticipant { get; set; }
		/// <summary>
		/// Id is a long and stays 0 unless it is assigned.
		/// </summary>
		[DataMember] public long Id { get; set; }
		[DataMember] public string PartitionName { get; set; }
		/// <summary>
		/// The two DateTime values stay at DateTime.MinValue until they are set.
		/// </summary>
		[DataMember] public DateTime ReadDateTime { get; set; }
		[DataMember] public DateTime ReceivedDateTime { get; set; }
		[DataMember] public string SourceType { get; set; }
		[DataMember] public string Subject { get; set; }
		[DataMember] public List<MessageParticipant> ToParticipants { get; set; }
		[DataMember] public bool ForwardFromOutlookClient { get; set; }
		[DataMember] public string OutlookSender { get; set; }

		#endregion
	}
}
