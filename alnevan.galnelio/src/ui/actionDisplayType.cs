namespace alnevan.galnelio.ui {

    /// <summary>
    /// The user interface rendering to use when rendering an actions.
    /// </summary>
    public enum ActionDisplayType {
        /// <summary>
        /// Default lets the renderer choose.
        /// </summary>
        Default,
        Link,
        Template,
    }
}
