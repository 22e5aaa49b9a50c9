/*
 * String names of visual kinds, one constant per kind, each spelled exactly as its member name.
 * Because they are const, the strings are copied into calling assemblies at build time, so a
 * changed value needs those callers rebuilt.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public static class Visuals
    {
        public const string Address = "Address";
        public const string Aggregate = "Aggregate";
        public const string AutoNumber = "AutoNumber";
        public const string AutoCompleteLookup = "AutoCompleteLookup";
        public const string CheckBox = "CheckBox";
        public const string Comments = "Comments";
        public const string CompanySelect = "CompanySelect";
        public const string CostItemStatusSelect = "CostItemStatusSelect";
        public const string CostUnit = "CostUnit";
        public const string ContactSelect = "ContactSelect";
        public const string Country = "Country";
        public const string CountyRegion = "CountyRegion";
        public const string Currency = "Currency";
        /// <summary>
        /// Date, DateTime and Time are three separate names, so a value of "Date" does not match
        /// DateTime.
        /// </summary>
        public const string Date = "Date";
        /// <summary>
        /// Inside this class, an expression that uses DateTime binds to this string, so
        /// System.DateTime must be written in full here.
        /// </summary>
        public const string DateTime = "DateTime";
        public const string FieldSelector = "FieldSelector";
        public const string File = "File";
        public const string Time = "Time";
        public const string Integer = "Integer";
        public const string Intake = "Intake";
        public const string Item = "Item";
        /// <summary>
        /// Items differs from Item by one letter, as Tabs does from Tab below, so a typo compiles
        /// and picks the other kind.
        /// </summary>
        public const string Items = "Items";
        public const string Label = "Label";
        public const string Lookup = "Lookup";
        public const string Number = "Number";
        public const string Panel = "Panel";
        public const string References = "References";
        public const string Region = "Region";
        public const string Section = "Section";
        public const string Select = "Select";
        public const string StateProvince = "StateProvince";
        public const string Table = "Table";
        public const string Tabs = "Tabs";
        public const string Tab = "Tab";
        public const string TagBox = "TagBox";
        public const string TextBlock = "TextBlock";
        public const string TextBox = "TextBox";
        public const string ViewDef = "ViewDef";
        public const string WorkBreakdownItemSelect = "WorkBreakdownItemSelect";
        public const string CalculationTemplateSelect = "CalculationTemplateSelect";
        public const string PartitionMapTask = "PartitionMapTask";
        public const string CostValueText = "CostValueText";
        public const string CostSummary = "CostSummary";
        /// <summary>
        /// Each constant stands alone, so the order of these lines has no effect on any value.
        /// </summary>
        public const string Stamp = "Stamp";
    }
}
