/*
 * Fixed string keys. The first three values are dotted command names, and the rest are plain keys
 * whose values equal their member names; as consts, all are compiled into each caller.
 */
namespace alnevan.galnelio.user
{
    public static class UserParameter
    {
        public const string CommandRemoveUser = "DomainUser.RemoveUser";
        /// <summary>
        /// The member name abbreviates Pref, but the value spells out ReplaceUserPreferenceData.
        /// </summary>
        public const string CommandReplaceUserPrefData = "DomainData.ReplaceUserPreferenceData";
        public const string CommandInviteUser = "DomainUser.InviteUser";
        public const string AppName = "AppName";
        public const string DomainDataUserPreference = "DomainDataUserPreference";
        public const string DomainUserId = "DomainUserId";
        public const string PartitionId = "PartitionId";
        public const string AssignLicense = "AssignLicense";
        public const string LicenseBatchId = "LicenseBatchId";
        public const string ContactKey = "ContactKey";
        public const string ProfileDomainUserContactId = "ProfileDomainUserContactId";
    }
}
