/*
 * Lists how a menu item can render. Zero is Default, the value of an unset field.
 */
namespace alnevan.galnelio.ui
{
    public enum MenuItemDisplayType
    {
        Default,
        Link,
        Button
    }
}
