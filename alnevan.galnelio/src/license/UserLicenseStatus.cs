/*
 * User license states; Unassigned is 0 and so is the default.
 */
namespace alnevan.galnelio.license
{
    public enum UserLicenseStatus
    {
        Unassigned = 0,
        Assigned = 1,
        Pending = 2
    }
}
