/*
 * XML names for dependency relationships and their dependent and provider paths, with each value
 * matching its identifier.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class DependencyRelationshipXml
    {
        public const string DependencyRelationship = "DependencyRelationship";
        public const string DependencyRelationships = "DependencyRelationships";
        public const string DependentPath = "DependentPath";
        public const string DependencyProviderPath = "DependencyProviderPath";
    }
}
