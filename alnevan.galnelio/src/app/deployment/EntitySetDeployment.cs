/*
 * A deployment entry that carries an entity set name and an id as string properties. The setters
 * write into the shared property collection and return this for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.deployment
{
    public class EntitySetDeployment : AppDeployment
    {
        public static class Names
        {
            /// <summary>
            /// AppDeploymentCollection compares each entry's property name with this constant to
            /// build an EntitySetDeployment, and the parameterless constructor gives new instances
            /// the same name.
            /// </summary>
            public const string Name = "InstallEntitySet";
            public const string EntitySetName = "EntitySetName";
            public const string Id = "Id";
        }

        public string EntitySetName()
        {
            return Properties.String(Names.EntitySetName);
        }

        public EntitySetDeployment EntitySetName(string entitySetName)
        {
            Properties.String(Names.EntitySetName, entitySetName);
            return this;
        }

        public string Id()
        {
            return Properties.String(Names.Id);
        }

        public EntitySetDeployment Id(string id)
        {
            Properties.String(Names.Id, id);
            return this;
        }

        public EntitySetDeployment() : base(Names.Name) { }
        public EntitySetDeployment(PropertyCollection properties) : base(properties) { }
    }
}
