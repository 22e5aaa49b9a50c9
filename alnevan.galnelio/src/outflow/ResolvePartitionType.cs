namespace alnevan.galnelio.outflow
{
    /// <summary>
    /// Outflow partition resolution; ByPath is 2 here but 3 in the inflow enum.
    /// </summary>
    public enum ResolvePartitionType
    {
        /// <summary>
        /// Performs default resolution, which could be to resolve based on the input arguments provided by the
        /// client caller.
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// Resolves partition id based on the input arguments provided by the client caller.
        /// </summary>
        ById = 1,
        
        /// <summary>
        /// Resolves partition id based on entity id resolved from input arguments given.
        /// </summary>
        ByPath = 2
    }
}
