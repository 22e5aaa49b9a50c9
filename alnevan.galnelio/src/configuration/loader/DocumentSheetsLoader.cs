/*
 * Converts a DocumentSheets, a named list of sheets, to and from a Document XML element. One
 * SheetLoader handles every Sheet child in document order on read. CreateXml writes Name first and
 * then each sheet in list order.
 */
using System.Text;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class DocumentSheetsLoader
    {
        public DocumentSheets CreateFromXml(XElement documentSheetXml)
        {
            DocumentSheets documentSheets = new DocumentSheets();
            documentSheets.Name = documentSheetXml.GetString("Name");

            SheetLoader sheetLoader = new SheetLoader();
            // Only direct children named Sheet are read; if there are none, Sheets stays as
            // constructed.
            foreach (XElement sheetXml in documentSheetXml.Elements("Sheet"))
            {
                var sheet = sheetLoader.CreateFromXml(sheetXml);
                documentSheets.Sheets.Add(sheet);
            }

            return documentSheets;
        }

        public XElement CreateXml(DocumentSheets documentSheets)
        {
            XElement documentSheetXml = new XElement("Document");

            documentSheetXml.SetValue("Name", documentSheets.Name);

            SheetLoader sheetLoader = new SheetLoader();
            foreach (Sheet sheet in documentSheets.Sheets)
            {
                var sheetXml = sheetLoader.CreateXml(sheet);
                documentSheetXml.Add(sheetXml);
            }

            return documentSheetXml;
        }
    }
}
