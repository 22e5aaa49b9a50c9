/*
 * Holds name constants for a load action: the element, its action, name and Where condition.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class LoadActionXml
    {
        public const string LoadAction = "LoadAction";
        public const string Action = "Action";
        public const string Name = "Name";
        public const string Where = "Where";
    }
}
