/*
 * A confirmation message that adds nothing to MessageBase; its constructors pass empty, copy or
 * caption-and-details arguments straight to the base class.
 */
using System;

namespace alnevan.galnelio.message
{
	public class ConfirmationMessage : MessageBase
	{
        public ConfirmationMessage() : base() { }
		public ConfirmationMessage(ConfirmationMessage confirmationMessage) : base(confirmationMessage) { }
        public ConfirmationMessage(String caption, String details) : base(caption, details) { }
    }
}
