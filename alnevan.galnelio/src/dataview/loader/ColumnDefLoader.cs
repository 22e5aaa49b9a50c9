/*
 * Converts ColumnDef objects to and from XML. CreateFromXml reads the name, the label, an optional
 * Control child through ControlLoader and optional PrintSettings. CreateXml writes the same parts
 * under a ColumnDef element. The PrintSettings child names match on both sides, so written
 * settings read back.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.dataview.loader
{
    public class ColumnDefLoader
    {
        public ColumnDef CreateFromXml(XElement columnDefXml)
        {
            var columnDef = new ColumnDef();
            columnDef.Name = columnDefXml.GetString("Name");
            columnDef.Label = columnDefXml.GetString("Label");
            // With no Control child, the Control created by the ColumnDef constructor is kept;
            // with several, only the first is loaded.
            if (columnDefXml.Elements("Control").Any())
            {
                var controlLoader = new ControlLoader();
                columnDef.Control = controlLoader.CreateFromXml(columnDefXml.Element("Control"));
            }
            var printSettings = columnDefXml.Element("PrintSettings");
            // A missing PrintSettings element keeps the constructor's default settings, so
            // PrintSettings is never null after loading.
            if (printSettings != null)
            {
                columnDef.PrintSettings = new ColumnDefPrintSettings();
                columnDef.PrintSettings.PrintPath = printSettings.GetString("PrintPath");
                columnDef.PrintSettings.IncludeHasEntities = printSettings.GetBool("IncludeHasEntities");
                columnDef.PrintSettings.UseFormat = printSettings.GetBool("UseFormat");
            }


            return columnDef;
        }


        public XElement CreateXml(ColumnDef columnDef)
        {
            var columnDefXml = new XElement("ColumnDef");
            columnDefXml.SetValue("Name", columnDef.Name);
            columnDefXml.SetValue("Label", columnDef.Label);

            // A null Control is left out of the XML, and reading that XML back then gives a
            // default Control, not null.
            if (columnDef.Control != null)
            {
                var controlLoader = new ControlLoader();
                columnDefXml.Add(controlLoader.CreateXml(columnDef.Control));
            }

            if (columnDef.PrintSettings != null)
            {
                var printSettings = new XElement("PrintSettings");
                printSettings.SetValue("PrintPath", columnDef.PrintSettings.PrintPath);
                printSettings.SetValue("IncludeHasEntities", columnDef.PrintSettings.IncludeHasEntities);
                printSettings.SetValue("UseFormat", columnDef.PrintSettings.UseFormat);
                columnDefXml.Add(printSettings);
            }
            return columnDefXml;
        }
    }
}
