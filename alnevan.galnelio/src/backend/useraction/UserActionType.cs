/*
 * A data-contract enum of user and system actions, starting with Login at 0. Every member carries
 * EnumMember, which DataContractSerializer needs in order to write an enum value, so a new member
 * needs it too.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.useraction
{
    [DataContract]
    public enum UserActionType {
        [EnumMember]
        Login,
        [EnumMember]
        Logout,
        [EnumMember]
        SaveUser,
        [EnumMember]
        UpdateLicenseBatch,
        /// <summary>
        /// AddLicense (4) and AddLicenses (15) are distinct members one letter apart, and
        /// RemoveLicenses and UpdateLicenseBatch are also separate members.
        /// </summary>
        [EnumMember]
        AddLicense,
        [EnumMember]
        RevokeLicense,
        [EnumMember]
        RemoveLicenses,
        [EnumMember]
        UpdateAccountingIdentifier,
        [EnumMember]
        UpdateCompanyRenewalDate,
        [EnumMember]
        UpdateRenewalNoticeBeginDate,
        [EnumMember]
        UpdateCompanyIsActive,
        [EnumMember]
        AddRole,
        [EnumMember]
        RemoveRole,
        [EnumMember]
        SetPassword,
        [EnumMember]
        ChangeUsername,
        [EnumMember]
        AddLicenses,
        [EnumMember]
        ActivateProduct,
        [EnumMember]
        DeactivateProduct,
        [EnumMember]
        PushProduct,
        [EnumMember]
        UpdateInstalls,
        [EnumMember]
        InstallProduct,
        [EnumMember]
        UnpublishDomain,
        [EnumMember]
        SetNodeActive,
        [EnumMember]
        SetNodeStandby,
        [EnumMember]
        CreateShard,
        [EnumMember]
        RunQueueItem,
        [EnumMember]
        SendNotifications,
        /// <summary>
        /// New members belong after SetHostServiceLogging, because inserting one earlier shifts the
        /// numbers of every later member.
        /// </summary>
        [EnumMember]
        SetHostServiceLogging,
    }
}
