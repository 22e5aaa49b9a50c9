/*
 * Pairs one source entity identifier with an ordered list of target identifiers, and mirrors both
 * into the item's property collection. The setters write through to Properties, and
 * onPropertiesSet rebuilds the fields from Properties under the same names, so a value set either
 * way reads back alike. The target list is created lazily on the first Target call. Until then,
 * Targets returns OrderedHelper's empty sequence rather than null.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.entityflow
{
    public class EntityFlowEntityTransformResultMapItem : Propertied
    {
        /// <summary>
        /// Keys under which the source and the targets are stored in Properties; onPropertiesSet
        /// reads back by these same keys, so renaming one stops earlier stored items from loading
        /// those values.
        /// </summary>
        static class Names
        {
            public const string EntityFlowEntityTransformResultMapItem = "EntityTransformEntityTransformResultMapItem";
            public const string SourceEntity = "SourceEntity";
            public const string Targets = "Targets";
        }

        protected EntityIdentifier _sourceEntity;
        protected EntityIdentifierCollection _targets;

        public EntityFlowEntityTransformResultMapItem() : base(EntityFlowEntityTransformResultMapItem.Names.EntityFlowEntityTransformResultMapItem)
        {

        }

        public EntityFlowEntityTransformResultMapItem(PropertyCollection propertyCollection) : base(propertyCollection)
        {

        }

        public EntityIdentifier SourceEntity()
        {
            return _sourceEntity;
        }

        /// <summary>
        /// Stores the identifier and puts its Properties under the SourceEntity key, replacing any
        /// earlier source; a null argument throws at the Properties access. Returns this for
        /// chaining.
        /// </summary>
        public EntityFlowEntityTransformResultMapItem SourceEntity(EntityIdentifier entityIdentifier)
        {
            _sourceEntity = entityIdentifier;
            Properties.Properties(EntityFlowEntityTransformResultMapItem.Names.SourceEntity, _sourceEntity.Properties);
            return this;
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same target twice lists it twice.
        /// Returns this for chaining.
        /// </summary>
        public EntityFlowEntityTransformResultMapItem Target(EntityIdentifier target)
        {
            createTargets();
            _targets.Add(target);
            return this;
        }

        public IOrdered<EntityIdentifier> Targets()
        {
            IOrdered<EntityIdentifier> targets = _targets;
            return (targets != null) ? targets : OrderedHelper<EntityIdentifier>.Empty;
        }

        /// <summary>
        /// Each field is rebuilt only when its key is present, so a missing key leaves the current
        /// field unchanged. Both fields are filled before base.onPropertiesSet runs.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var sourceEntity = Properties.Properties(EntityFlowEntityTransformResultMapItem.Names.SourceEntity);
            if (sourceEntity != null)
            {
                _sourceEntity = new EntityIdentifier(sourceEntity);
            }

            var targets = Properties.Properties(EntityFlowEntityTransformResultMapItem.Names.Targets);
            if (targets != null)
            {
                _targets = new EntityIdentifierCollection(targets);
            }
            base.onPropertiesSet();
        }

        private void createTargets()
        {
            if (_targets == null)
            {
                // The collection is built over a new Targets entry created through Properties.New,
                // and only while no list exists yet.
                _targets = new EntityIdentifierCollection(Properties.New(EntityFlowEntityTransformResultMapItem.Names.Targets));
            }
        }
    }
}
