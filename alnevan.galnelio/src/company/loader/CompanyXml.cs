/*
 * Element names for companies, each spelled as its member name.
 */
namespace alnevan.galnelio.company.loader
{
    public static class CompanyXml
    {
        public const string Key = "Key";
        public const string CommunityKey = "CommunityKey";
        public const string Company = "Company";
        public const string Name = "Name";
    }
}
