/*
 * Reads and writes the CompanyProfileUpdate block, which carries only an optional nested Entity
 * element. A shared EntityLoader converts the entity, and the base loader handles the common block
 * data.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class CompanyProfileUpdateLoader : BlockLoader
    {
        public static class CompanyProfileUpdateXml
        {
            public const string CompanyProfileUpdate = "CompanyProfileUpdate";
            public const string CompanyProfileUpdates = "CompanyProfileUpdates";

            public const string Entity = "Entity";            
        }

        /// <summary>
        /// Created once in the static constructor with a null argument and shared by all instances
        /// of this loader.
        /// </summary>
        private static EntityLoader _entityLoader;

        static CompanyProfileUpdateLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public CompanyProfileUpdateLoader():base(CompanyProfileUpdateXml.CompanyProfileUpdate, CompanyProfileUpdateXml.CompanyProfileUpdates)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // The cast relies on block being the CompanyProfileUpdate that createNew returns;
            // otherwise action is null, and a present Entity child makes the assignment throw.
            CompanyProfileUpdate action = block as CompanyProfileUpdate;


            XElement entityXml = blockXml.Element(CompanyProfileUpdateXml.Entity);
            // Without an Entity child, the property keeps the value the new block started with.
            if (entityXml != null)
            {

                action.Entity = _entityLoader.CreateFromXml(entityXml);

            }

        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            CompanyProfileUpdate action = block as CompanyProfileUpdate;


            // A null Entity produces no child element, which matches the optional read above.
            if (action.Entity != null)
            {
                blockXml.Add(_entityLoader.CreateXml(action.Entity));
            }

        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new CompanyProfileUpdate();
        }
    }
}
