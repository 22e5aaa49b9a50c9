/*
 * The base app resource loader handles the shared fields first, and then BlockLoader reads or
 * writes the block list as a single Blocks child. The two parent helpers wrap this for a script
 * stored as a named child of another element.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.loader
{
    /// <summary>
    /// Reads and writes a BlockScript: the app resource fields plus its blocks under "Blocks".
    /// </summary>
    public class BlockScriptLoader : AppResourceLoaderBase<BlockScript>
    {
        /// <summary>
        /// BlockScript and BlockScripts are the element names passed to the base loader for one
        /// script and for a list of scripts.
        /// </summary>
        public BlockScriptLoader()
            : base("BlockScript", "BlockScripts")
        { }

        /// <summary>
        /// Returns null when the parent holds no element of that name.
        /// </summary>
        public BlockScript CreateFromParentXml(XElement parentXml, string elementName)
        {
            XElement blockScriptXml = parentXml.Element(elementName);
            if (blockScriptXml == null)
            {
                return null;
            }
            return CreateFromXml(blockScriptXml);
        }

        /// <summary>
        /// A null script writes nothing.
        /// </summary>
        public void CreateInParentXml(XElement parentXml, string elementName, BlockScript blockScript)
        {
            if (blockScript != null)
            {
                // The element takes the given name instead of BlockScript, so CreateFromParentXml
                // must be called with the same name to read it back.
                parentXml.Add(CreateXml(blockScript, elementName));
            }
        }

        protected override void createFromXml(XElement blockScriptXml, BlockScript blockScript)
        {
            base.createFromXml(blockScriptXml, blockScript);
            // Blocks are appended to the list the new script already holds; a missing Blocks
            // element leaves that list as it was created.
            XElement blocksXml = blockScriptXml.Element(BlockLoader.BlockXml.Blocks);
            if (blocksXml != null)
            {
                blockScript.Blocks.AddRange(BlockLoader.CreateListFromXml(blocksXml));
            }
        }

        protected override void createXml(BlockScript blockScript, XElement blockScriptXml)
        {
            base.createXml(blockScript, blockScriptXml);
            // A null or empty block list writes no Blocks element, and reading such a script back
            // gives the script's initial list.
            if (blockScript.Blocks != null && blockScript.Blocks.Count > 0)
            {
                blockScriptXml.Add(BlockLoader.CreateListXml(blockScript.Blocks));
            }
        }
    }
}
