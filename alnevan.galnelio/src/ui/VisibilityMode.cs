/*
 * Lists visibility modes, numbered in order: Default is 0, Auto is 1 and Always is 2.
 */
namespace alnevan.galnelio.ui
{
    public enum VisibilityMode
    {
        Default,
        Auto,
        Always
    }
}
