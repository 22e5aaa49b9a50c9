/*
 * License assignment kinds as a data contract; only members marked EnumMember serialize, and they
 * go by name, so a rename changes the serialized form.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.license
{
    [DataContract]
    public enum LicenseAssignmentType
    {
        [EnumMember]
        Unassigned = 0,

        [EnumMember]
        UserAssignment = 1,

        [EnumMember]
        TokenAssignment = 2
    }
}
