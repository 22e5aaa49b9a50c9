using alnevan.galnelio.message;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.entity
{
    public class SaveResult
    {
        public List<ErrorMessage> Errors { get; protected set; } // public so the service layer can add errors post validation and save...

        /// <summary>
        /// False both when Errors is null, as after the success constructor, and when it is empty.
        /// </summary>
        public bool HasErrors { get { return Errors != null && Errors.Count > 0; } }

        /*  The Entities returned from the InsertChanges and DataSource Update methods will only
         *  contain the entities that were actually modified.
         */
        public List<Entity> Entities { get; protected set; }

        public List<Entity> EntitiesBeforeSave { get; protected set; }

        /// <summary>
        /// Null when the list is null or empty.
        /// </summary>
        public Entity FirstEntity { get { return (Entities == null) ? null : Entities.FirstOrDefault(); } }

        public SaveResult(List<ErrorMessage> errors)
        {
            this.Errors = errors;
        }

        public SaveResult(List<Entity> entities, List<Entity> entitiesBeforeSave)
        {
            this.Entities = entities;
            this.EntitiesBeforeSave = entitiesBeforeSave;
        }
    }
}
