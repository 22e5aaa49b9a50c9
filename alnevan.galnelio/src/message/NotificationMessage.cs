/*
 * A notification message that adds nothing to MessageBase; its constructors pass empty, copy or
 * caption-and-detail arguments straight to the base class.
 */
using System;

namespace alnevan.galnelio.message
{
	public class NotificationMessage : MessageBase
	{
        public NotificationMessage() : base() { }
		public NotificationMessage(NotificationMessage notificationMessage) : base(notificationMessage) { }
        public NotificationMessage(String caption, String detail) : base(caption, detail) { }
    }
}
