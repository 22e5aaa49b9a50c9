/*
 * Holds the data of one message: sender, To/Cc/Bcc and assigned participant lists, attachments,
 * attached documents, subject and body, folder, partition and timestamps, plus extra flags and
 * strings. Nothing here validates or links the fields, so any consistency between them, such as
 * Subject against EmailSubject, is up to the code that fills the object. The constructor makes
 * each list non-null so callers can add to it at once. MessageDocument pairs an entity definition
 * name with one file.
 */
using System;
using System.Collections.Generic;

using alnevan.galnelio.common;
using alnevan.galnelio.property;
using alnevan.galnelio.file;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.messaging
{
	/// <summary>
	/// A messaging message.
	/// </summary>
	public class Message
	{
		private List<MessageParticipant> _assignedTo;

		private List<alnevan.galnelio.file.FileItem> _attachments;

		private List<MessageParticipant> _bccParticipants;

		private string _body;

		private List<MessageParticipant> _ccParticipants;

		private List<MessageDocument> _documents;

		private string _folder;

		/// <summary>
		/// The single sender has no default and stays null until set, unlike the participant lists.
		/// </summary>
		private MessageParticipant _fromParticipant;

		private long _id;

		private string _partitionName;

		/// <summary>
		/// Both timestamps are non-nullable, so an unset value reads as default(DateTime) and there
		/// is no separate "not set" state.
		/// </summary>
		private DateTime _readDateTime;

		private DateTime _receivedDateTime;

		private string _sourceType;

		private string _subject;

		private List<MessageParticipant> _toParticipants;

		private bool _forwardFromOutlookClient;

		private string _outlookSender;

		private string _inbox;

		private string _cultureCode;

		private bool _disableSubjecttemplatization;

		/// <summary>
		/// These are stored apart from Body and Subject, and no member of this class copies one
		/// pair into the other.
		/// </summary>
		private string _emailBody;

		private string _emailSubject;

		/// <summary>
		/// Only the six list properties are initialised here; strings and the sender stay null,
		/// numbers zero, flags false.
		/// </summary>
		public Message()
		{
			AssignedTo = new List<MessageParticipant>();
			Attachments = new List<FileItem>();
			BccParticipants = new List<MessageParticipant>();
			CcParticipants = new List<MessageParticipant>();
			Documents = new List<MessageDocument>();
			ToParticipants = new List<MessageParticipant>();
		}

		/// <summary>
		/// Each list setter stores the reference it is given, null included, and the getter returns
		/// that same object, so changes made through any holder of the list are shared.
		/// </summary>
		public List<MessageParticipant> AssignedTo
		{
			get { return _assignedTo; }
			set { _assignedTo = value; }
		}

		public List<FileItem> Attachments
		{
			get { return _attachments; }
			set { _attachments = value; }
		}

		public List<MessageParticipant> BccParticipants
		{
			get { return _bccParticipants; }
			set { _bccParticipants = value; }
		}

		public string Body
		{
			get { return _body; }
			set { _body = value; }
		}

		public List<MessageParticipant> CcParticipants
		{
			get { return _ccParticipants; }
			set { _ccParticipants = value; }
		}

		public List<MessageDocument> Documents
		{
			get { return _documents; }
			set { _documents = value; }
		}

		public string Folder
		{
			get { return _folder; }
			set { _folder = value; }
		}

		public MessageParticipant FromParticipant
		{
			get { return _fromParticipant; }
			set { _fromParticipant = value; }
		}

		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string PartitionName
		{
			get { return _partitionName; }
			set { _partitionName = value; }
		}

		public DateTime ReadDateTime
		{
			get { return _readDateTime; }
			set { _readDateTime = value; }
		}

		public DateTime ReceivedDateTime
		{
			get { return _receivedDateTime; }
			set { _receivedDateTime = value; }
		}

		public string SourceType
		{
			get { return _sourceType; }
			set { _sourceType = value; }
		}

		public string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}

		public List<MessageParticipant> ToParticipants
		{
			get { return _toParticipants; }
			set { _toParticipants = value; }
		}

		public bool ForwardFromOutlookClient
		{
			get { return _forwardFromOutlookClient; }
			set { _forwardFromOutlookClient = value; }
		}

		public string OutlookSender
		{
			get { return _outlookSender; }
			set { _outlookSender = value; }
		}

		public string Inbox
		{
			get { return _inbox; }
			set { _inbox = value; }
		}

		public string CultureCode
		{
			get { return _cultureCode; }
			set { _cultureCode = value; }
		}

		public bool DisableSubjectTemplatization
		{
			get { return _disableSubjecttemplatization; }
			set { _disableSubjecttemplatization = value; }
		}

		public string EmailBody
		{
			get { return _emailBody; }
			set { _emailBody = value; }
		}

		public string EmailSubject
		{
			get { return _emailSubject; }
			set { _emailSubject = value; }
		}
	}

	/// <summary>
	/// There is no constructor, so both values start null until assigned.
	/// </summary>
	public class MessageDocument
	{
		private string _entityDefName;

		private alnevan.galnelio.file.FileItem _file;

		public string EntityDefName
		{
			get { return _entityDefName; }
			set { _entityDefName = value; }
		}

		public alnevan.galnelio.file.FileItem File
		{
			get { return _file; }
			set { _file = value; }
		}
	}
}
