/*
 * Navigation commands; GetNavigationPath is 0 and so is the default.
 */
namespace alnevan.galnelio.navigation
{
    public enum NavigationCommand
    {
        GetNavigationPath = 0,
        GetNavigationLink = 1
    }
}
