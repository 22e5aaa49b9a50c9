/*
 * Holds the configuration of a send-for-signature activity: owner strings, subject and body,
 * several file and attribute names, two target workflow action strings, a notify flag and a list
 * of activity notifications. The parameterless constructor creates only the empty Notifications
 * list, so every string starts null and NotifyParticipants starts false. The copy constructor
 * copies all scalar values and rebuilds each notification through ActivityNotification's copy
 * constructor, passing copyKeys on.
 */
using System.Collections.Generic;
 
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class SendForSignatureActivitySettings : ActivitySettings
	{
		private string _fileSource;	
	private string _ownerRole;	
	private string _ownerGroup;	
	private string _ownerParticipants;	
	private string _subject;	
	private string _body;	
	private string _fileAttributeName;	
	private string _portableViewName;	
	private string _fileName;	
	private string _targetAttributeName;	
	private string _completedTargetWorkflowAction;	
	private string _declinedTargetWorkflowAction;	
	private bool _notifyParticipants;	
	/// <summary>
	/// This is the only field the parameterless constructor initializes, and the setter below still
	/// accepts null.
	/// </summary>
	private List<ActivityNotification> _notifications;	

		
		public string FileSource
		{
			get { return _fileSource; }
			set { _fileSource = value; }
		}
		public string OwnerRole
		{
			get { return _ownerRole; }
			set { _ownerRole = value; }
		}
		public string OwnerGroup
		{
			get { return _ownerGroup; }
			set { _ownerGroup = value; }
		}
		public string OwnerParticipants
		{
			get { return _ownerParticipants; }
			set { _ownerParticipants = value; }
		}
		public string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}
		public string Body
		{
			get { return _body; }
			set { _body = value; }
		}
		public string FileAttributeName
		{
			get { return _fileAttributeName; }
			set { _fileAttributeName = value; }
		}
		public string PortableViewName
		{
			get { return _portableViewName; }
			set { _portableViewName = value; }
		}
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}
		public string TargetAttributeName
		{
			get { return _targetAttributeName; }
			set { _targetAttributeName = value; }
		}
		public string CompletedTargetWorkflowAction
		{
			get { return _completedTargetWorkflowAction; }
			set { _completedTargetWorkflowAction = value; }
		}
		public string DeclinedTargetWorkflowAction
		{
			get { return _declinedTargetWorkflowAction; }
			set { _declinedTargetWorkflowAction = value; }
		}
		public bool NotifyParticipants
		{
			get { return _notifyParticipants; }
			set { _notifyParticipants = value; }
		}
		public List<ActivityNotification> Notifications
		{
			get { return _notifications; }
			set { _notifications = value; }
		}

		public SendForSignatureActivitySettings()
		{
			Notifications = new List<ActivityNotification>();
		}

		/// <summary>
		/// Clone SendForSignature activity
		/// </summary>
		public SendForSignatureActivitySettings(SendForSignatureActivitySettings sendForSignatureActivitySettings, bool copyKeys)
		{
			// The source must not be null. The string and bool values are plain property
			// assignments with no side effects, so their order does not matter, and copying
			// FileSource last, after the notifications, gives the same result.
			OwnerRole = sendForSignatureActivitySettings.OwnerRole;
			OwnerGroup = sendForSignatureActivitySettings.OwnerGroup;
			OwnerParticipants = sendForSignatureActivitySettings.OwnerParticipants;
			Subject = sendForSignatureActivitySettings.Subject;
			Body = sendForSignatureActivitySettings.Body;
			FileAttributeName = sendForSignatureActivitySettings.FileAttributeName;
			PortableViewName = sendForSignatureActivitySettings.PortableViewName;
			FileName = sendForSignatureActivitySettings.FileName;
			TargetAttributeName = sendForSignatureActivitySettings.TargetAttributeName;
			CompletedTargetWorkflowAction = sendForSignatureActivitySettings.CompletedTargetWorkflowAction;
			DeclinedTargetWorkflowAction = sendForSignatureActivitySettings.DeclinedTargetWorkflowAction;
			NotifyParticipants = sendForSignatureActivitySettings.NotifyParticipants;
			// Created before the null test so the clone always has a list, even if the source's
			// was set to null; copyKeys is passed to each ActivityNotification copy, which decides
			// how to use it.
			Notifications = new List<ActivityNotification>();
            
			if (sendForSignatureActivitySettings.Notifications != null)
			{
				foreach (ActivityNotification activityNotification in sendForSignatureActivitySettings.Notifications)
				{
					Notifications.Add(new ActivityNotification(activityNotification, copyKeys));
				}
			}

			FileSource = sendForSignatureActivitySettings.FileSource;
		}
	}
 }
