/*
 * Reads and writes the EntityUpdate block, whose only value of its own is an optional nested
 * Entity element. A shared EntityLoader reads and writes that element, after the base loader has
 * handled the common block data.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class EntityUpdateLoader : BlockLoader
    {
        public static class EntityUpdateXml
        {
            public const string EntityUpdate = "EntityUpdate";
            public const string EntityUpdates = "EntityUpdates";

            public const string Entity = "Entity";
        }

        /// <summary>
        /// Built once in the static constructor with a null argument and shared across all
        /// instances.
        /// </summary>
        private static EntityLoader _entityLoader;

        static EntityUpdateLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public EntityUpdateLoader():base(EntityUpdateXml.EntityUpdate, EntityUpdateXml.EntityUpdates)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);

            // The cast relies on block being the EntityUpdate from createNew; otherwise action is
            // null, and a present Entity child makes the assignment throw.
            EntityUpdate action = block as EntityUpdate;
            

            // Absent Entity child: the property keeps its initial value.
            XElement entityXml = blockXml.Element(EntityUpdateXml.Entity);
            if (entityXml != null)
            {

                action.Entity = _entityLoader.CreateFromXml(entityXml);

            }
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            EntityUpdate action = block as EntityUpdate;
            
            // No element is written for a null entity, so the optional read above sees it as
            // absent.
            if (action.Entity != null)
            {
                blockXml.Add(_entityLoader.CreateXml(action.Entity));
            }            
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new EntityUpdate();
        }
    }
}
