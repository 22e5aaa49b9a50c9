/*
 * Holds a web-notification activity's URL and payload strings plus a list of activity
 * notifications. The parameterless constructor creates the empty list. The copy constructor copies
 * both strings and rebuilds each notification through ActivityNotification's copy constructor with
 * copyKeys.
 */
using System.Collections.Generic;
 
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class WebNotificationActivitySettings : ActivitySettings
	{
		private string _url;	
		private string _payload;	
		private List<ActivityNotification> _notifications;	

		
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}
		public string Payload
		{
			get { return _payload; }
			set { _payload = value; }
		}
		public List<ActivityNotification> Notifications
		{
			get { return _notifications; }
			set { _notifications = value; }
		}

		public WebNotificationActivitySettings()
		{
			Notifications = new List<ActivityNotification>();
		}

		/// <summary>
		/// Clone WebNotification activity
		/// </summary>
		public WebNotificationActivitySettings(WebNotificationActivitySettings webNotificationsActivitySettings, bool copyKeys)
		{
			Url = webNotificationsActivitySettings.Url;
			Payload = webNotificationsActivitySettings.Payload;
			// This is always a new list, so the clone never shares the source's; a null source
			// list yields an empty one.
			Notifications = new List<ActivityNotification>();
            
			if (webNotificationsActivitySettings.Notifications != null)
			{
				foreach (ActivityNotification activityNotification in webNotificationsActivitySettings.Notifications)
				{
					Notifications.Add(new ActivityNotification(activityNotification, copyKeys));
				}
			}
		}
	}
 }
