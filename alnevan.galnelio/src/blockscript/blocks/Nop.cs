/*
 * A block with no data of its own, only its block name.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class Nop : Block
    {
        public override string BlockName
        {
            get { return NopLoader.NopXml.Nop; }
        }
    }
}
