namespace alnevan.galnelio.outflow
{
    /// <summary>
    /// IncludeBoth equals IncludeChildProjects plus IncludeAppLists (1 + 2 = 3), but the enum has
    /// no Flags attribute.
    /// </summary>
    public enum ChildPartitionType
    {
        /// <summary>
        /// Do not include any child partitions. For example, if the entity partition is a project, do not include
        /// any child projects.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Include child projects. For example, if entity partition is a project, also include child projects.
        /// </summary>
        IncludeChildProjects = 1,
        
        /// <summary>
        /// Include app lists. For example, if entity partition is a project, do not include child projects, but do
        /// include app lists on this project.
        /// </summary>
        IncludeAppLists = 2,
        
        /// <summary>
        /// Include child projects and app lists. For example, if entity partition is a project, include child projects
        /// and any app lists on this project.
        /// </summary>
        IncludeBoth = 3
    }
}
