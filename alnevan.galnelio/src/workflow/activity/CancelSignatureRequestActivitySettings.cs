namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Represents the settings used when cancelling a signature request. 
    /// </summary>
    public class CancelSignatureRequestActivitySettings : ActivitySettings
    {
        /// <summary>
        /// The target workflow action field to be populated with a string value indicating the action be to performed on the workflow when all documents have been signed.
        /// </summary>
        public string CompletedTargetWorkflowAction { get; set; }

        /// <summary>
        /// The reason why this signature request was canceled.
        /// </summary>
        public string CanceledReason { get; set; }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public CancelSignatureRequestActivitySettings()
        {
        }

        /// <summary>
        /// Creates a copy of the CancelSignatureRequestActivitySettings.
        /// </summary>
        /// <param name="cancelSignatureRequestActivitySettings">The object to copy.</param>
        /// <param name="copyKeys">If true copies database identifiers.</param>
        public CancelSignatureRequestActivitySettings(CancelSignatureRequestActivitySettings cancelSignatureRequestActivitySettings, bool copyKeys)
        {
            // copyKeys is accepted but unused, because both fields are plain strings.
            CompletedTargetWorkflowAction = cancelSignatureRequestActivitySettings.CompletedTargetWorkflowAction;
            CanceledReason = cancelSignatureRequestActivitySettings.CanceledReason;
        }
    }
}
