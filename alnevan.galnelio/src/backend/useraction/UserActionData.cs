/*
 * Records a user action of some UserActionType at a given time, with named string values in
 * ActionValues that GetValue looks up by name.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.backend.useraction
{
    [DataContract]
    public class UserActionData
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long UserId { get; set; }

        [DataMember]
        public UserActionType ActionType { get; set; }

        [DataMember]
        public DateTime ActionTime { get; set; }

        [DataMember]
        public List<UserActionValue> ActionValues { get; set; }

        /// <summary>
        /// GetValue returns the first entry whose Name matches by case-sensitive ordinal
        /// comparison, and returns the literal "(empty)" when none matches, so a missing name
        /// cannot be told apart from a stored "(empty)". A matching entry whose Value is null
        /// returns null. If ActionValues has been set to null, the lookup throws.
        /// </summary>
        public string GetValue(string name)
        {
            UserActionValue actionValue = ActionValues.FirstOrDefault(av => av.Name == name);
            if (actionValue != null)
            {
                return actionValue.Value;
            }
            return "(empty)";
        }

        public UserActionData()
        {
            ActionValues = new List<UserActionValue>();
        }
    }

    [DataContract]
    public class UserActionValue
    {
        [DataMember]
        public long UserActionId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
