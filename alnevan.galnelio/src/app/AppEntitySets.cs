/*
 * Holds an ordered list of entity sets together with the app version they belong to.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.app
{
    public class AppEntitySets : List<EntitySet>
    {
        public long AppVersion { get; set; }

        public AppEntitySets()
        {

        }

        /// <summary>
        /// Copies the version, then builds a new EntitySet for each source item, passing copyKeys
        /// through, so the copy never shares set objects with the source.
        /// </summary>
        public AppEntitySets(AppEntitySets appEntitySets, bool copyKeys)
        {
            this.AppVersion = appEntitySets.AppVersion;
            foreach (var item in appEntitySets)
            {
                this.Add(new EntitySet(item, copyKeys));
            }
        }
    }
}
