/*
 * Lists view kinds. Zero is Dynamic, so an unset field reads as Dynamic.
 */
namespace alnevan.galnelio.ui
{
    public enum ViewType
    {
        Dynamic,
        Static,
        WorkflowForm,
    }
}
