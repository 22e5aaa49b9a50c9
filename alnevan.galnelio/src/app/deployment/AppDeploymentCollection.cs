/*
 * Holds a named list of deployments and picks the concrete type of each entry from the property
 * name of its nested property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.deployment
{
    public class AppDeploymentCollection : PropertiedCollection<AppDeployment>
    {
        public AppDeploymentCollection(string name) : base(name, createAppDeployment) { }
        public AppDeploymentCollection(PropertyCollection properties) : base(properties, createAppDeployment) { }

        private static AppDeployment createAppDeployment(PropertyCollection properties)
        {
            // The property name selects the subclass: "ChangeAttributeDataType" gives an
            // AttributeMigrationDeployment and "InstallEntitySet" an EntitySetDeployment. Any
            // other name, including null, falls through to a plain AppDeployment.
            switch(properties.PropertyName)
            {
                case AttributeMigrationDeployment.Names.Name:
                    return new AttributeMigrationDeployment(properties);

                case EntitySetDeployment.Names.Name:
                    return new EntitySetDeployment(properties);
            }
            return new AppDeployment(properties);
        }
    }
}
