/*
 * Element and value names that GuardLoader uses both when reading and when writing guard XML, so
 * the two directions share identical spellings.
 */
namespace alnevan.galnelio.guard
{
    public class GuardXml
    {
        public const string Guard = "Guard";
        public const string Guards = "Guards";
        public const string EntityDef = "EntityDef";
        public const string Operation = "Operation";
        public const string Update = "Update";
        public const string Save = "Save";
        public const string Where = "Where";
        public const string Error = "Error";
        public const string Caption = "Caption";
        public const string Detail = "Detail";
    }
}
