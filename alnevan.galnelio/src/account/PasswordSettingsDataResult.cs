/*
 * Serializable result of a password settings request, holding a completion flag, the password
 * setting data and an error message.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class PasswordSettingsDataResult
    {
        [DataMember]
        public bool IsComplete { get; set; }

        [DataMember]
        public PasswordSettingData PasswordSettingsData { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }

}
