/*
 * A serializable user record with a contact Id, names, email, an active flag, a password and a
 * list of UserRole entries, which the constructor starts empty.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace alnevan.galnelio.backend.user
{
    [DataContract]
    public class UserData
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long ContactId { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public List<UserRole> UserRoles { get; set; }

        public UserData()
        {
            //Set Defaults
            UserRoles = new List<UserRole>();
        }

    }

    /// <summary>
    /// UserRole has no DataContract attribute, while UserData does, so DataContractSerializer
    /// handles it as a plain type and serializes its public properties.
    /// </summary>
    public class UserRole
    {
        public long UserId { get; set; }

        public string Name { get; set; }


    }
}
