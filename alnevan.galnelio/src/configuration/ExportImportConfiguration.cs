/*
 * Holds a partition's export/import settings: a list of DocumentSheets and a BooleanType flag
 * named ImportNewItemsRequireWorkflow. The default constructor starts with an empty list and
 * BooleanType.False. The copy constructor builds a new list and adds a DocumentSheets copy of each
 * source sheet, so adding or removing sheets on the copy leaves the source list unchanged.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Configuration of export/import functionality for a partition
    /// </summary>
    public class ExportImportConfiguration
    {
        private List<DocumentSheets> _documentSheets;
        public List<DocumentSheets> DocumentSheets
        {
            get { return _documentSheets; }
            set { _documentSheets = value; }
        }

        private alnevan.galnelio.common.BooleanType _importNewItemsRequireWorkflow;
        public alnevan.galnelio.common.BooleanType ImportNewItemsRequireWorkflow
        {
            get { return _importNewItemsRequireWorkflow; }
            set { _importNewItemsRequireWorkflow = value; }
        }

        public ExportImportConfiguration()
        {
            DocumentSheets = new List<DocumentSheets>();
            ImportNewItemsRequireWorkflow = BooleanType.False;
        }

        public ExportImportConfiguration(ExportImportConfiguration configuration)
        {
            DocumentSheets = new List<DocumentSheets>();
            // The source's DocumentSheets must not be null here, as the loop has no guard.
            foreach (var sheet in configuration.DocumentSheets)
            {
                DocumentSheets.Add(new DocumentSheets(sheet));
            }
            ImportNewItemsRequireWorkflow = configuration.ImportNewItemsRequireWorkflow;
        }
    }
}
