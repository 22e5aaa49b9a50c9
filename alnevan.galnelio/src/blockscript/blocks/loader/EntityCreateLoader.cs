/*
 * Reads and writes the EntityCreate block: the OutputId and PartitionIdInput strings, plus an
 * optional Entity child that a shared EntityLoader handles. The reader and the writer deal with
 * the same names after the base call. A field added here must be added to both methods, or it will
 * be lost on a round trip.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class EntityCreateLoader : BlockLoader
    {
        public static class EntityCreateXml
        {
            public const string EntityCreate = "EntityCreate";
            public const string EntityCreates = "EntityCreates";

            public const string Entity = "Entity";
            public const string OutputId = "OutputId";
            public const string PartitionIdInput = "PartitionIdInput";
        }

        /// <summary>
        /// Built once in the static constructor with a null argument and shared by every
        /// EntityCreateLoader.
        /// </summary>
        private static EntityLoader _entityLoader;

        static EntityCreateLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public EntityCreateLoader():base(EntityCreateXml.EntityCreate, EntityCreateXml.EntityCreates)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);

            // Expects the instance that createNew returns; with any other type, action is null and
            // the first assignment throws.
            EntityCreate action = block as EntityCreate;

            action.OutputId = blockXml.GetString(EntityCreateXml.OutputId);
            action.PartitionIdInput = blockXml.GetString(EntityCreateXml.PartitionIdInput);

            // The Entity child is optional; when it is absent, action.Entity is left as the new
            // block had it.
            XElement entityXml = blockXml.Element(EntityCreateXml.Entity);
            if (entityXml != null)
            {

                action.Entity = _entityLoader.CreateFromXml(entityXml);

            }

        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            EntityCreate action = block as EntityCreate;

            blockXml.SetValue(EntityCreateXml.OutputId, action.OutputId);
            blockXml.SetValue(EntityCreateXml.PartitionIdInput, action.PartitionIdInput);

            // Writes nothing for a null entity, so reading the result back again finds no Entity
            // child.
            if (action.Entity != null)
            {
                blockXml.Add(_entityLoader.CreateXml(action.Entity));
            }

        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new EntityCreate();
        }
    }
}
