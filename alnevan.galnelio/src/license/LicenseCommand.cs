/*
 * License commands; only AssignLicense has an explicit number, and the rest follow as 1 to 5, so
 * inserting a member shifts the values after it.
 */
namespace alnevan.galnelio.license
{
    public enum LicenseCommand
    {
        AssignLicense = 0,
        RevokeLicense,
        GetUserLicenseInfo,
        GetProductLicenseInfo,
        GetDomainProductLicenseInfo,
        ResendInvite
    }
}
