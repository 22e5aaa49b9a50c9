namespace alnevan.galnelio.ui {
    
    /// <summary>
    /// Indicates if an action was associated with a list or detail workspace context.
    /// </summary>
    public enum ActionContextType {
        /// <summary>
        /// Unknown is last, so it is not the default value of the enum.
        /// </summary>
        List,
        Detail,
        Unknown
    };
}
