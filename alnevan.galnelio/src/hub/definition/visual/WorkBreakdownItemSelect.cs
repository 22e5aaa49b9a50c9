/*
 * Selector for work breakdown items that reports "WorkBreakdownItemSelect" as its Type. It stores
 * a selection mode and the kind of item to select as enums in its properties.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class WorkBreakdownItemSelect : Field<WorkBreakdownItemSelect>
    {
        public override string Type
        {
            get
            {
                return Names.WorkBreakdownItemSelect;
            }
        }

        public SelectionMode SelectionMode()
        {
            // An unset selection mode reads as SelectionMode.Default. The visual. prefix is needed
            // because the method itself is also named SelectionMode.
            return Properties.EnumOrDefault(Names.SelectionMode, visual.SelectionMode.Default);
        }

        public WorkBreakdownItemSelect SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum(Names.SelectionMode, selectionMode);

            return this;
        }

        public WorkBreakdownItemType ItemType()
        {
            // An unset item type reads as WorkBreakdownItemType.Activity.
            return Properties.EnumOrDefault(Names.ItemType, WorkBreakdownItemType.Activity);
        }

        public WorkBreakdownItemSelect ItemType(WorkBreakdownItemType itemType)
        {
            Properties.Enum(Names.ItemType, itemType);

            return this;
        }

        public WorkBreakdownItemSelect()
            : base(Names.WorkBreakdownItemSelect)
        {
        }

        public WorkBreakdownItemSelect(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string WorkBreakdownItemSelect = "WorkBreakdownItemSelect";
            public const string SelectionMode = "SelectionMode";
            public const string ItemType = "ItemType";
        }
    }
}
