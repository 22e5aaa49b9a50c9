/*
 * Serializable result of a password reset: a success flag and a message.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class ResetPasswordResult
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool Success { get; set; }
    }

}
