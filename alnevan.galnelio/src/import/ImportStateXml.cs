/*
 * String names for import state data: counts of items by outcome, error text and progress
 * messages.
 */
namespace alnevan.galnelio.import
{
    public static class ImportStateXml
    {
        /// <summary>
        /// ImportState and ImportStates differ only by a trailing s.
        /// </summary>
        public const string ImportState = "ImportState";
        public const string ImportStates = "ImportStates";
        /// <summary>
        /// Inside this class, an expression that names ImportStatus binds to this string, not to
        /// the ImportStatus enum in the same namespace.
        /// </summary>
        public const string ImportStatus = "ImportStatus";
        public const string ErrorMessages = "ErrorMessages";
        public const string Error = "Error";
        public const string DiagnosticErrorMessage = "DiagnosticErrorMessage";
        public const string Failed = "Failed";
        public const string Filename = "Filename";
        public const string ItemsDeleted = "ItemsDeleted";
        public const string ItemsUpdated = "ItemsUpdated";
        public const string NewSuccessful = "NewSuccessful";
        public const string NotUpdatedNoChange = "NotUpdatedNoChange";
        public const string Successful = "Successful";
        public const string Total = "Total";
        public const string PassedValidation = "PassedValidation";
        public const string ProgressDisplayMessage = "ProgressDisplayMessage";
        public const string MergedFileLink = "MergedFileLink";
    }
}
