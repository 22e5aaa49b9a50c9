/*
 * Abstract property-backed base for deployment items that adds no members and only passes a name
 * or a property collection to its base.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.app.deployment
{
    public abstract class AppDeploymentItem : Propertied
    {
        public AppDeploymentItem(string name) : base(name) { }
        public AppDeploymentItem(PropertyCollection propertyCollection) : base(propertyCollection) { }
    }
}
