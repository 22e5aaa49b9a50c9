/*
 * Carries state for an entity-defaulting pass: the context entity set, the parent entity,
 * requested paths, suggested auto-numbers and the entities defaulted so far. The copy constructor
 * starts a context from an earlier one, and Merge folds another context's suggested auto-numbers
 * into this one.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.autonumber;

namespace alnevan.galnelio.entity
{
    public class EntityDefaultContext
    {
        private EntitySet _contextEntitySet;
        private Entity _parentEntity;

        public EntitySet ContextEntitySet
        {
            get { return _contextEntitySet; }
            set { _contextEntitySet = value; }
        }

        public Entity ParentEntity
        {
            get { return _parentEntity; }
            set { _parentEntity = value; }
        }

        public List<String> RequestedPaths { get; set; }

        public SuggestedAutoNumbers SuggestedAutoNumbers { get; set; }
        public List<DefaultedEntity> DefaultedEntities { get; set; }

        public EntityDefaultContext()
        {
            SuggestedAutoNumbers = new SuggestedAutoNumbers();
            RequestedPaths = new List<string>();
            DefaultedEntities = new List<DefaultedEntity>();
        }

        /// <summary>
        /// Accepts a null source. RequestedPaths always starts empty, and ContextEntitySet and
        /// ParentEntity are left null, while the auto-numbers and each defaulted entity are copied.
        /// A non-null source whose DefaultedEntities is null makes the loop throw.
        /// </summary>
        public EntityDefaultContext(EntityDefaultContext entityDefaultContext)
        {
            RequestedPaths = new List<string>();
            SuggestedAutoNumbers = entityDefaultContext == null || entityDefaultContext.SuggestedAutoNumbers == null ? new SuggestedAutoNumbers() :
                new SuggestedAutoNumbers(entityDefaultContext.SuggestedAutoNumbers);
            DefaultedEntities = new List<DefaultedEntity>();

            if (entityDefaultContext != null)
            {
                foreach (DefaultedEntity defaultedEntity in entityDefaultContext.DefaultedEntities)
                {
                    this.DefaultedEntities.Add(new DefaultedEntity(defaultedEntity));
                }
            }
        }

        /// <summary>
        /// Only suggested auto-numbers are merged; paths, defaulted entities and the two entity
        /// references are left unchanged. A null argument throws when its SuggestedAutoNumbers is
        /// read.
        /// </summary>
        public void Merge(EntityDefaultContext entityDefaultContext)
        {
            SuggestedAutoNumbers.Merge(entityDefaultContext.SuggestedAutoNumbers);
        }
    }
}
