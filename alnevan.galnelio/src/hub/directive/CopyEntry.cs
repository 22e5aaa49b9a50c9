/*
 * Directive entry that carries one EntityData and is created under the name "Copy". The data is
 * written and read through Properties.EntityDatas under two property names, EntityDataStrings and
 * EntityDataPack.
 */
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class CopyEntry : EntryOf<CopyEntry>
    {
        #region Constants
        private static class Names
        {
            public const string Copy = "Copy";
            public const string EntityDataStrings = "EntityDataStrings";
            public const string EntityDataPack = "EntityDataPack";
        }
        #endregion

        public EntityData EntityData()
        {
            var entities = Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack);
            // Reads every entity data stored under the two names and returns the first one, or
            // null when nothing is stored.
            return entities == null ? null : entities.FirstOrDefault();
        }

        public CopyEntry EntityData(EntityData entityData)
        {
            // The single value is wrapped in a one-element array, so it is the first element the
            // getter returns.
            Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack, new[] {entityData});
            return this;
        }

        public CopyEntry(EntityData entityData) : base(Names.Copy) { EntityData(entityData); }
        public CopyEntry(PropertyCollection properties) : base(properties) { }
    }
}
