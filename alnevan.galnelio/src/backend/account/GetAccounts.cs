/*
 * Data contract wrapping a list of accounts; the constructor's empty list is skipped when
 * DataContractSerializer deserializes it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.account
{
    [DataContract]
    public class GetAccounts
    {
        [DataMember]
        public List<AccountData> Accounts { get; set; }

        public GetAccounts()
        {
            Accounts = new List<AccountData>();
        }
    }
}
