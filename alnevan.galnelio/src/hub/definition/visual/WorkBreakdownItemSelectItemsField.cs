/*
 * Items-field form of the work breakdown item selector. It keeps the item type but no selection
 * mode, and names its property set "WorkBreakdownItemSelect" when built fresh.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public class WorkBreakdownItemSelectItemsField : ItemsField<WorkBreakdownItemSelectItemsField>
    {
        public WorkBreakdownItemType ItemType()
        {
            // Falls back to Activity when no item type has been stored, the same default the field
            // form uses.
            return Properties.EnumOrDefault(Names.ItemType, WorkBreakdownItemType.Activity);
        }

        public WorkBreakdownItemSelectItemsField ItemType(WorkBreakdownItemType itemType)
        {
            Properties.Enum(Names.ItemType, itemType);

            return this;
        }

        public WorkBreakdownItemSelectItemsField()
            : base(Names.WorkBreakdownItemSelect)
        {
        }

        public WorkBreakdownItemSelectItemsField(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string WorkBreakdownItemSelect = "WorkBreakdownItemSelect";
            public const string ItemType = "ItemType";
        }
    }
}
