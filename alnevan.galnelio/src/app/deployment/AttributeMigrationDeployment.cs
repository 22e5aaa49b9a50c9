/*
 * A deployment entry that names an entity definition and one of its attributes. Each value is kept
 * as a string property under its own key, and the setters return the same instance so calls can be
 * chained.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.deployment
{
    public class AttributeMigrationDeployment : AppDeployment
    {
        public static class Names
        {
            /// <summary>
            /// AppDeploymentCollection matches on this value to create this type. The parameterless
            /// constructor also uses it as the name, so both stay in step only while they share
            /// this constant.
            /// </summary>
            public const string Name = "ChangeAttributeDataType";
            public const string EntityDef = "EntityDef";
            public const string Attribute = "Attribute";
        }

        public AttributeMigrationDeployment() : base(Names.Name) { }
        public AttributeMigrationDeployment(PropertyCollection propertyCollection) : base(propertyCollection) { }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public AttributeMigrationDeployment EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public string Attribute()
        {
            return Properties.String(Names.Attribute);
        }

        public AttributeMigrationDeployment Attribute(string attribute)
        {
            Properties.String(Names.Attribute, attribute);
            return this;
        }
    }
}
