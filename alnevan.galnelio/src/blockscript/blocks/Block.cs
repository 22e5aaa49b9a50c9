using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    /// <summary>
    /// One step of a block script. Each kind of step derives from it and names itself through
    /// BlockName, the element name its loader is registered under.
    /// </summary>
    public class Block : AppResourceBase
    {
        public virtual string BlockName
        {
            get { return BlockLoader.BlockXml.Block; }
        }
    }
}
