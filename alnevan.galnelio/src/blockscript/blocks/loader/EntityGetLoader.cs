/*
 * Reads and writes the EntityGet block: an output name string, plus an optional nested Entity
 * element that a shared EntityLoader converts.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class EntityGetLoader : BlockLoader
    {
        public static class EntityGetXml
        {
            public const string EntityGet = "EntityGet";
            public const string EntityGets = "EntityGets";

            public const string Entity = "Entity";
            /// <summary>
            /// The constant's name and its value differ. The XML name stored for the OutputEntity
            /// property is EntityOutput, so documents must use that spelling.
            /// </summary>
            public const string OutputEntity = "EntityOutput";
        }

        /// <summary>
        /// Created once with a null argument and shared by all instances.
        /// </summary>
        private static EntityLoader _entityLoader;

        static EntityGetLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public EntityGetLoader():base(EntityGetXml.EntityGet, EntityGetXml.EntityGets)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);

            // The cast assumes the block is the EntityGet made by createNew; otherwise action is
            // null and the next line throws.
            EntityGet action = block as EntityGet;

            action.OutputEntity = blockXml.GetString(EntityGetXml.OutputEntity);
            

            // The Entity child is optional, and a missing one leaves the property untouched.
            XElement entityXml = blockXml.Element(EntityGetXml.Entity);
            if (entityXml != null)
            {

                action.Entity = _entityLoader.CreateFromXml(entityXml);

            }
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            EntityGet action = block as EntityGet;

            blockXml.SetValue(EntityGetXml.OutputEntity, action.OutputEntity);            
            // A null entity writes no child element, which mirrors the optional read.
            if (action.Entity != null)
            {
                blockXml.Add(_entityLoader.CreateXml(action.Entity));
            }            
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new EntityGet();
        }
    }
}
