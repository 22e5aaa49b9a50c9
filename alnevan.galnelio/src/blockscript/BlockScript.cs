using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.blockscript
{
    /// <summary>
    /// A named list of blocks run in order.
    /// </summary>
    [Loader(typeof(BlockScriptLoader))]
    public class BlockScript : AppResourceBase
    {
        public BlockScript()
        {
            Blocks = new List<Block>();
        }

        /// <summary>
        /// The blocks are copied through their loaders, so the copy shares no block with the
        /// source.
        /// </summary>
        public BlockScript(BlockScript blockScript)
            : base(blockScript)
        {
            Blocks = blockScript.Blocks == null
                ? new List<Block>()
                : BlockLoader.CreateListFromXml(BlockLoader.CreateListXml(blockScript.Blocks));
        }

        public List<Block> Blocks { get; set; }
    }
}
