namespace alnevan.galnelio.ui {

    /// <summary>
    /// Which parts of an address the control renders.
    /// </summary>
    public enum AddressControlMode {
        /// <summary>
        /// Render both labels and values;
        /// </summary>
        Both,
        /// <summary>
        /// Render only labels.
        /// </summary>
        Labels,
        /// <summary>
        /// Render only values.
        /// </summary>
        Values
    };
}
