/*
 * Selection modes; Default is 0, so an unset value is neither Multiple nor Single.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public enum SelectionMode
    {
        Default = 0,
        Multiple = 1,
        Single = 2
    }
}
