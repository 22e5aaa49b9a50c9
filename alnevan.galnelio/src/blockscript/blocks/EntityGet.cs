using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.blockscript.blocks
{
    public class EntityGet : Block
    {
        /// <summary>
        /// OutputEntity is a string name, not an Entity; the Entity property holds the object.
        /// </summary>
        public string OutputEntity { get; set; }
        public Entity Entity { get; set; }

        public override string BlockName
        {
            get { return EntityGetLoader.EntityGetXml.EntityGet; }
        }
    }
}
