/*
 * A data-contract enum with one member fixed at 0. DataContractSerializer writes only members
 * marked EnumMember, so any new member needs that attribute.
 */
namespace alnevan.galnelio.apphost {
    using System.Runtime.Serialization;

    [DataContract]
    public enum AppHostCommand {
        [EnumMember]
        IsCurrentVersion=0,
    }
}
