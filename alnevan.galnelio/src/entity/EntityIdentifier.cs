/*
 * Identifies an entity by values kept in the Properties collection inherited from Propertied
 * rather than in fields: an entity id, a client id, an entity definition name, a transform
 * identifier and a path. Each value has a parameterless overload that reads it and a one-argument
 * overload that writes it and returns this, so setters can be chained. An identifier built from an
 * existing PropertyCollection exposes whatever values that collection already holds under these
 * keys.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class EntityIdentifier : Propertied
    {
        /// <summary>
        /// Property keys used for storage. Changing one of these strings changes where the value is
        /// read and written, so values stored under the old key would no longer be found.
        /// </summary>
        private static class Names
        {
            public const String EntityIdentifier = "EntityIdentifier";
            public const String EntityId = "EntityId";
            public const String ClientId = "ClientId";
            public const String EntityDefName = "EntityDefName";
            public const String TransformIdentifier = "TransformIdentifier";
            public const String Path = "Path";
        }

        public EntityIdentifier(String name) : base(name) { }
        public EntityIdentifier(PropertyCollection propertyCollection) : base(propertyCollection) { }

        public Int64 EntityId()
        {
            return Properties.Long(Names.EntityId);
        }

        /// <summary>
        /// Example of chaining: new EntityIdentifier("id").EntityId(42).Path("a") stores 42 and "a"
        /// and yields the same object.
        /// </summary>
        public EntityIdentifier EntityId(Int64 entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this;
        }

        public String ClientId()
        {
            return Properties.String(Names.ClientId);
        }

        public EntityIdentifier ClientId(String clientId)
        {
            Properties.String(Names.ClientId, clientId);
            return this;
        }

        public String EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }

        public EntityIdentifier EntityDefName(String entityDefName)
        {
            Properties.String(Names.EntityDefName, entityDefName);
            return this;
        }

        public String TransformIdentifier()
        {
            return Properties.String(Names.TransformIdentifier);
        }

        public EntityIdentifier TransformIdentifier(String transformIdentifier)
        {
            Properties.String(Names.TransformIdentifier, transformIdentifier);
            return this;
        }

        public String Path()
        {
            return Properties.String(Names.Path);
        }

        public EntityIdentifier Path(String path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
    }
}
