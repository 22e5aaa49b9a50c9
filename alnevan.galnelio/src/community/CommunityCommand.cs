/*
 * Community command kinds, plus a block of integer error codes that starts at 4000.
 */
namespace alnevan.galnelio.community
{
    public enum CommunityCommand
    {
        /// <summary>
        /// None is zero, so an unset command reads None.
        /// </summary>
        None,
        AddToDomain,
        PullSync,
        ValidatePullSync
    }

    public static class CommunityErrorCode
    {
        /// <summary>
        /// The codes run from 4000 to 4008 without gaps, with 4000 as the general code; for
        /// example, 4003 is UnableToUnLinkCompanies.
        /// </summary>
        public const int CommunityErrorGeneral = 4000;
        public const int UnableToLinkCompaniesMissingParm = 4001;
        public const int UnableToLinkCompanies = 4002;
        public const int UnableToUnLinkCompanies = 4003;
        public const int UnableToRemoveDomainCompany = 4004;
        public const int UnableToGetLinkedCommunityEntity = 4005;
        public const int UnableToGetLinkedDomainEntity = 4006;
        public const int UnableToRemoveInitialCompany = 4007;
        public const int UnableToAddCompany = 4008;
    }
}
