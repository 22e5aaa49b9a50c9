using System;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Identifies the type of entity to which an <see cref="alnevan.galnelio.ui.loader.EntityAction"/> applies.
    /// </summary>
    [Flags]
    public enum EntityActionEntityType
    {
        /// <summary>
        /// Requires an entity with a valid ID.
        /// </summary>
        Default,

        /// <summary>
        /// Requires no entity.
        /// </summary>
        NoEntity = 1,

        /// <summary>
        /// Requires a newly created entity in the context of a valid collection (exists in the client cache).
        /// </summary>
        NewEntity = 2,

        /// <summary>
        /// Requires an existing entity with a valid ID
        /// </summary>
        ExistingEntity = 4,
    }
}
