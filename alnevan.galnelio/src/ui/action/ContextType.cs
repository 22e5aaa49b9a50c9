/*
 * Lists action context kinds. Zero is List, so Unknown is not the value of an unset field.
 */
namespace alnevan.galnelio.ui.action
{
    public enum ContextType
    {
        List,
        Detail,
        Unknown,
    }
}
