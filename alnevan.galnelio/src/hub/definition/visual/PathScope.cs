/*
 * Path scopes with implicit values, Default 0 and View 1.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public enum PathScope
    {
        Default,
        
        View
    }
}
