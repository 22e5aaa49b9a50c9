/*
 * Converts ImportState to and from XML elements named ImportState. The two public methods wrap the
 * LoaderBase overrides: one creates a fresh ImportState element and fills it, the other fills a
 * new ImportState from an element. Scalar values are stored as child values, and error messages as
 * Error elements under one ErrorMessages element. The Successful total is written but never read
 * back, since ImportState derives it from the other counts.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.import
{
    public class ImportStateLoader : LoaderBase<ImportState>
    {
        public ImportStateLoader()
            : base("ImportState", "ImportStates")
        {
        }

        public ImportStateLoader(SessionInstance session)
            : base("ImportState", "ImportStates", session)
        {
        }

        public XElement CreateXmlFromImportState(ImportState importState)
        {
            // The element name matches the item name given to the base constructor.
            XElement xml = new XElement("ImportState");
            createXml(importState, xml);
            return xml;
        }

        public ImportState CreateImportStateFromXml(XElement importStateElement)
        {
            // A new ImportState starts with an empty error list, so the messages read below are
            // the only ones it holds.
            var importState = new ImportState();
            createFromXml(importStateElement, importState);
            return importState;
        }

        protected override void createFromXml(XElement importStateElement, ImportState newImportState)
        {
            newImportState.ProgressDisplayMessage = importStateElement.GetString("ProgressDisplayMessage");
            // Initializing is passed to the parse as the fallback status.
            newImportState.ImportStatus = EnumHelper<ImportStatus>.Parse(importStateElement.GetString("ImportStatus"), ImportStatus.Initializing);
            newImportState.Failed = importStateElement.GetInt("Failed");
            // The element is spelled Filename rather than FileName, and createXml must write the
            // same spelling.
            newImportState.FileName = importStateElement.GetString("Filename");
            newImportState.ItemsUpdated = importStateElement.GetInt("ItemsUpdated");
            newImportState.ItemsDeleted = importStateElement.GetInt("ItemsDeleted");
            newImportState.NewSuccessful = importStateElement.GetInt("NewSuccessful");
            newImportState.NotUpdatedNoChange = importStateElement.GetInt("NotUpdatedNoChange");
            newImportState.Total = importStateElement.GetInt("Total");
            newImportState.PassedValidation = importStateElement.GetBool("PassedValidation");
            newImportState.MergedFileLink = importStateElement.GetString("MergedFileLink");
            // This element name comes from ImportStateXml, and createXml uses the same constant.
            newImportState.DiagnosticErrorMessage = importStateElement.GetString(ImportStateXml.DiagnosticErrorMessage);

            // Descendants searches the whole subtree, so the first ErrorMessages element at any
            // depth is used; with none, the error list stays as it was.
            var errorMessages = importStateElement.Descendants("ErrorMessages").FirstOrDefault();
            if (errorMessages == null)
                return;

            // Each Error element's text becomes one message, in document order.
            foreach (var error in errorMessages.Descendants("Error"))
            {
                newImportState.ErrorMessages.Add(error.Value);
            }
        }

        protected override void createXml(ImportState importState, XElement importStateElement)
        {
            importStateElement.SetValue("ImportStatus", importState.ImportStatus);
            importStateElement.SetValue("ProgressDisplayMessage", importState.ProgressDisplayMessage);
            importStateElement.SetValue("Failed", importState.Failed);
            importStateElement.SetValue("Filename", importState.FileName);
            importStateElement.SetValue("ItemsUpdated", importState.ItemsUpdated);
            importStateElement.SetValue("ItemsDeleted", importState.ItemsDeleted);
            importStateElement.SetValue("NewSuccessful", importState.NewSuccessful);
            importStateElement.SetValue("NotUpdatedNoChange", importState.NotUpdatedNoChange);
            // Written for readers of the XML only; createFromXml ignores it.
            importStateElement.SetValue("Successful", importState.Successful);
            importStateElement.SetValue("Total", importState.Total);
            importStateElement.SetValue("PassedValidation", importState.PassedValidation);
            importStateElement.SetValue("MergedFileLink", importState.MergedFileLink);
            importStateElement.SetValue(ImportStateXml.DiagnosticErrorMessage, importState.DiagnosticErrorMessage);

            // Always added, even when there are no errors, so every output holds an ErrorMessages
            // element.
            var errorMessageList = new XElement("ErrorMessages");
            foreach (var errorMessage in importState.ErrorMessages)
            {
                errorMessageList.Add(new XElement("Error", errorMessage));
            }

            importStateElement.Add(errorMessageList);
        }
    }
}
