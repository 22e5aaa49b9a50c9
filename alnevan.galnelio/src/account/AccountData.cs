/*
 * Holds one named account setting as a key, a DataType tag and separate value slots for text,
 * whole numbers, true/false and XML text. AccountDataLoader moves it to and from XML.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class AccountData
    {
        public AccountData()
        {
        }

        /// <summary>
        /// Copies AccountId, Name, Key, DataType and the string, integer and boolean values from
        /// source; a null source throws.
        /// </summary>
        public AccountData(AccountData source)
        {
            AccountId = source.AccountId;
            Name = source.Name;
            Key = source.Key;
            DataType = source.DataType;
            ValueString = source.ValueString;
            ValueInt = source.ValueInt;
            ValueBoolean = source.ValueBoolean;
        }

        /// <summary>
        /// Without DataMember, data-contract serialization leaves this id out, unlike the other
        /// properties.
        /// </summary>
        public long AccountId { get; set; }

        [DataMember]
        public DataType DataType { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool ValueBoolean { get; set; }

        [DataMember]
        public long ValueInt { get; set; }

        [DataMember]
        public string ValueString { get; set; }

        [DataMember]
        public string ValueXml { get; set; }
    }
}
