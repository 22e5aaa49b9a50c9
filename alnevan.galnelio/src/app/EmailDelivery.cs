/*
 * Holds the subject and body text of an email delivery.
 */
using System;

namespace alnevan.galnelio.app
{
    public class EmailDelivery
    {
        private String _subject;
        private String _body;

        public String Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
            }
        }

        public String Body
        {
            get
            {
                return _body;
            }
            set
            {
                _body = value;
            }
        }

        public EmailDelivery()
        {

        }

        /// <summary>
        /// Copies both strings from the source, which must be non-null. Strings are immutable, so
        /// sharing them keeps the copy independent.
        /// </summary>
        public EmailDelivery(EmailDelivery emailDelivery)
        {
            Subject = emailDelivery.Subject;
            Body = emailDelivery.Body;
        }
    }
}
