/*
 * Pairs a document name with a list of sheets; the copy constructor fills a fresh list with a
 * Sheet copy of each source sheet, in order, so the two lists change independently.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.configuration
{
    public class DocumentSheets
    {
        private string _name;
        private List<Sheet> _sheets;

        /// <summary>
        /// Document name as stored in the 'Content Management System'
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Sheet> Sheets
        {
            get { return _sheets; }
            set { _sheets = value; }
        }

        /// <summary>
        /// Starting with an empty list lets a later copy iterate Sheets without a null check.
        /// </summary>
        public DocumentSheets()
        {
            this.Sheets = new List<Sheet>();
        }

        public DocumentSheets(DocumentSheets document)
        {
            this.Name = document.Name;
            this.Sheets = new List<Sheet>();
            foreach (Sheet sheet in document.Sheets)
            {
                Sheet newSheet = new Sheet(sheet);
                this.Sheets.Add(newSheet);
            }
        }
    }
}
