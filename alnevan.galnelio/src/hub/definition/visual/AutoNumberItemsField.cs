/*
 * Items-field counterpart for auto numbers. It adds no properties of its own and names its
 * property set "AutoNumber" when built without an existing collection.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public class AutoNumberItemsField : ItemsField<AutoNumberItemsField>
    {
        public AutoNumberItemsField()
            : base(Names.AutoNumber)
        {
        }

        public AutoNumberItemsField(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string AutoNumber = "AutoNumber";
        }
    }
}
