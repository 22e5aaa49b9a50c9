using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// Ordered list of mixed entry kinds stored in one property collection.
    /// </summary>
    public class EntryCollection : PropertiedCollection<Entry>
    {
        public EntryCollection(string name) : base(name, createEntry) { }
        public EntryCollection(PropertyCollection properties) : base(properties, createEntry) { }

        /// <summary>
        /// The child's property name decides its entry class; Apply, Store and Map entries are also
        /// read under the names they are built with ("ApplyEntry", "StoreEntry", "MapEntry"). Names
        /// not listed here throw, so a new entry kind must be added here to be read back.
        /// </summary>
        static Entry createEntry(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Copy":        return new CopyEntry(properties);
                case "Task":        return new TaskEntry(properties);
                case "Persist":     return new PersistEntry(properties);
                case "Event":       return new EventEntry(properties);
                case "TaskClose":   return new TaskCloseEntry(properties);
                case "StepTo":      return new StepToEntry(properties);
                case "Apply":
                case "ApplyEntry":  return new ApplyEntry(properties);
                case "Store":
                case "StoreEntry":  return new StoreEntry(properties);
                case "Map":
                case "MapEntry":    return new MapEntry(properties);
                case "MessageEvent":return new MessageEventEntry(properties);
                case "Delete":      return new DeleteEntry(properties);
                case "Assertion":   return new AssertionEntry(properties);
                case "NextStep":    return new NextStepEntry(properties);
                case "MessageEntry":return new MessageEntry(properties);
            }
            throw new System.Exception(string.Format("Unknown entry {0}", properties.PropertyName));
        }
    }
}
