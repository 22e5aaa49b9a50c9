namespace alnevan.galnelio.file {
    
    /// <summary>
    /// Container for CompositePdf record that is in the database.
    /// <para>
    /// Records are typed as a PersistedStructure
    /// </para>
    /// </summary>
    public class CompositePdf {

        /// <summary>
        /// Gets the number of pages in the underlying PdfFile.
        /// </summary>
        public long NumberOfPages { get; private set; }

        /// <summary>
        /// Gets the length of the underlying PdfFile in bytes.
        /// </summary>
        public long NumberOfBytes { get; private set; }

        /// <summary>
        /// Gets the raw bytes of the PDF file.
        /// </summary>
        public byte[] FileBytes { get; private set; }

        /// <summary>
        /// The counts are stored as given and not checked against fileBytes, so callers must keep
        /// NumberOfBytes equal to the array length.
        /// </summary>
        public CompositePdf( byte[] fileBytes, long numPages, long numBytes) { 
            FileBytes = fileBytes;
            NumberOfBytes = numBytes;
            NumberOfPages = numPages;
        }
    }
}
