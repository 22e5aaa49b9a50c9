using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.user
{
    /// <summary>
    /// Wraps the user list in a contract so the service can return it as one message.
    /// </summary>
    [DataContract]
    public class GetUsers
    {
        [DataMember]
        public List<UserData> Users { get; set; }

        public GetUsers()
        {
            Users = new List<UserData>();
        }
    }
}
