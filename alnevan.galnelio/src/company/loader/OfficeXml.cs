/*
 * Element names Office and Offices, singular and plural, for office records.
 */
namespace alnevan.galnelio.company.loader
{
    public static class OfficeXml
    {
        public const string Office = "Office";
        public const string Offices = "Offices";
    }
}
