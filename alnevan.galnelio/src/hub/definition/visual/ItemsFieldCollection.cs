/*
 * Keeps the columns of an Items list and builds the matching ItemsField subclass for each stored
 * entry. A static registry, filled once from this assembly and keyed by class names with
 * "ItemsField" stripped, is bound to constructors taking a PropertyCollection. The factory handed
 * to the base collection looks up each entry's property name in that registry, so a stored
 * "Number" entry becomes a NumberItemsField.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.message;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System;
using System.Reflection;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ItemsFieldCollection : PropertiedCollection<ItemsField>
    {
        #region fields

        /// <summary>
        /// Both lambdas strip "ItemsField", so LookupItemsField is keyed as "Lookup", the same name
        /// its parameterless constructor passes to the base.
        /// </summary>
        private static ActivationRegistry<ItemsField>
            _itemsFieldRegistry = new ActivationRegistry<ItemsField>(
                className => className.Replace("ItemsField", ""),
                className => className.Replace("ItemsField", ""));

        #endregion fields


        #region .ctors

        /// <summary>
        /// Runs once before the class is first used; BindConstructor selects the constructor whose
        /// single parameter is a PropertyCollection, and Create later invokes it with the stored
        /// properties.
        /// </summary>
        static ItemsFieldCollection()
        {
            _itemsFieldRegistry.FillRegistry(typeof(ItemsFieldCollection).Assembly);
            _itemsFieldRegistry.BindConstructor(typeof(PropertyCollection));
        }

        public ItemsFieldCollection(string name)
            : base(name, createItemsField)
        {
        }

        public ItemsFieldCollection(PropertyCollection properties)
            : base(properties, createItemsField)
        {
        }

        #endregion .ctors


        #region Helpers

        /// <summary>
        /// A null result from the registry becomes a NotImplementedException that names the entry,
        /// so an unknown column type stops loading instead of being skipped.
        /// </summary>
        private static ItemsField createItemsField(PropertyCollection properties)
        {
            ItemsField itemsField = _itemsFieldRegistry.Create(properties.PropertyName, properties);

            if (itemsField != null)
                return itemsField;

            throw new NotImplementedException(
                string.Format("'{0}' is not implemented", properties.PropertyName));
        }

        #endregion Helpers

        #region Nested Types

        private static class Names
        {
            public const string Fields = "Fields";
            public const string TagBox = "TagBox";
            public const string CompanySelect = "CompanySelect";
            public const string ContactSelect = "ContactSelect";
            public const string TextBlock = "TextBlock";
            public const string TextBox = "TextBox";
            public const string Integer = "Integer";
            public const string Number = "Number";
            public const string Currency = "Currency";
            public const string CheckBox = "CheckBox";
            public const string Date = "Date";
            public const string DateTime = "DateTime";
            public const string Lookup = "Lookup";
            public const string File = "File";
            public const string FieldSelector = "FieldSelector";
            public const string Select = "Select";
            public const string WorkBreakdownItemSelect = "WorkBreakdownItemSelect";
            public const string CostItemStatusSelect = "CostItemStatusSelect";
        }

        #endregion Nested Types
    }
}
