namespace alnevan.galnelio.ui {

    /// <summary>
    /// This enum identifies the behavior of fields when a long running operation
    /// is taking place on the page.
    /// </summary>
    public enum AllowInputWhenBusyType {
        /// <summary>
        /// This uses the default settings of the form.
        /// </summary>
        Default,
        /// <summary>
        /// Input is allowed while busy.
        /// </summary>
        Enabled,
        /// <summary>
        /// Input is not allowed while busy.
        /// </summary>
        Disabled
    };
}
