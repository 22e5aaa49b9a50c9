namespace alnevan.galnelio.ui
{
    /// <summary>
    /// UI error codes. Codes run in tens, grouped by area: 100xx for views and apps, 101xx for
    /// workspaces, then 102xx and 103xx.
    /// </summary>
    public static class UIErrorCode
    {
        /// <summary>
        /// General UI Level Error
        /// </summary>
        public const int UIErrorGeneral = 10000;

        /// <summary>
        /// Provided control permissions could not be parsed
        /// </summary>
        public const int AppViewControlPermissionParse = 10020;

        /// <summary>
        /// Permission was denied
        /// </summary>
        public const int AppViewPermissionDenied = 10010;

        /// <summary>
        /// View was not found
        /// </summary>
        public const int AppViewNotFound = 10030;

        /// <summary>
        /// Permission was denied
        /// </summary>
        public const int AppPermissionDenied = 10040;

        /// <summary>
        /// Permission was denied
        /// </summary>
        public const int WorkspacePermissionDenied = 10100;

        /// <summary>
        /// Workspace was not found
        /// </summary>
        public const int WorkspaceNotFound = 10120;

        /// <summary>
        /// Multiple data views with the same name used in a data view selector
        /// </summary>
        public const int DuplicateDataViewName = 10200;

        /// <summary>
        /// Entity View parameter for Action is required and not fully qualified
        /// </summary>
        public const int ActionParameterEntityViewNotFullyQualified = 10300;

        /// <summary>
        /// The entity could not be attached to the current entity set which has no entities loaded.
        /// </summary>
        public const int EntityCouldNotBeAttached = 10045;

    }
}
