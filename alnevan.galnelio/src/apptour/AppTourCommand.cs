/*
 * One command, GetDomainAppTours, which is 0 and so is also the default.
 */
namespace alnevan.galnelio.apptour {
    public enum AppTourCommand {
        GetDomainAppTours,
    }
}
