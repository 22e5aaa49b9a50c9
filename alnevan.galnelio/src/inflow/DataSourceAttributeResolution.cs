namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// Script is the only explicit choice; Default leaves the choice to the other data source
    /// settings.
    /// </summary>
    public enum DataSourceAttributeResolution
    {
        /// <summary>
        /// Performs an evaluation of resolution type based on other settings of the data source.
        /// </summary>
        Default = 0,
        
        Script = 1
    }
}
