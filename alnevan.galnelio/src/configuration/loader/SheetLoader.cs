/*
 * Converts a Sheet to and from a Sheet element that holds DataSource, EntityDef, Label and
 * DataSourceScope values, plus one Field child per field, each built or read by FieldLoader in
 * list order.
 */
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class SheetLoader
    {
        public Sheet CreateFromXml(XElement sheetXml)
        {
            var sheet = new Sheet();
            sheet.DataSource = sheetXml.GetString("DataSource");
            // The XML name is EntityDef while the property is EntityDefName; both directions use
            // that pairing.
            sheet.EntityDefName = sheetXml.GetString("EntityDef");
            sheet.Label = sheetXml.GetString("Label");
            // PartitionScope.Project is passed to Parse as the default for this scope.
            sheet.DataSourceScope = EnumHelper<PartitionScope>.Parse(sheetXml.GetString("DataSourceScope"), PartitionScope.Project);
            var fieldLoader = new FieldLoader();
            // Only direct Field children are read, with no wrapper element, which matches how
            // CreateXml adds them.
            foreach (var fieldXml in sheetXml.Elements("Field"))
            {
                var field = fieldLoader.CreateFromXml(fieldXml);
                sheet.Fields.Add(field);
            }

            return sheet;
        }

        public XElement CreateXml(Sheet sheet)
        {
            var sheetXml = new XElement("Sheet");
            sheetXml.SetValue("DataSource", sheet.DataSource);
            sheetXml.SetValue("EntityDef", sheet.EntityDefName);
            sheetXml.SetValue("Label", sheet.Label);
            sheetXml.SetValue("DataSourceScope", EnumHelper<PartitionScope>.ToString(sheet.DataSourceScope));
            var fieldLoader = new FieldLoader();
            foreach (var field in sheet.Fields)
            {
                var fieldXml = fieldLoader.CreateXml(field);
                sheetXml.Add(fieldXml);
            }

            return sheetXml;
        }
    }
}
