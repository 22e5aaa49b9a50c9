/*
 * Company kinds with implicit values New 0 and Existing 1.
 */
namespace alnevan.galnelio.registration
{
        public enum CompanyType
        {
            New,
            Existing
        }
}
