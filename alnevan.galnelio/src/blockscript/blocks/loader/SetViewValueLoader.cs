/*
 * Converts SetViewValue blocks to and from XML. Each block holds three strings: an input, a
 * property name and a view input. The base BlockLoader handles the common block data on both
 * paths.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetViewValueLoader : BlockLoader
    {
        public static class SetViewValueXml
        {
            public const string SetViewValue = "SetViewValue";
            public const string SetViewValues = "SetViewValues";
            public const string Input = "Input";
            public const string Property = "Property";
            public const string ViewInput = "ViewInput";
        }

        public SetViewValueLoader() : base(SetViewValueXml.SetViewValue, SetViewValueXml.SetViewValues)
        {
        }

        /// <summary>
        /// Each line casts block again, so a block that is not a SetViewValue makes the cast null
        /// and the assignment throw.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            (block as SetViewValue).Input = blockXml.GetString(SetViewValueXml.Input);
            (block as SetViewValue).Property = blockXml.GetString(SetViewValueXml.Property);            
            (block as SetViewValue).ViewInput = blockXml.GetString(SetViewValueXml.ViewInput);
        }

        /// <summary>
        /// Writes the same three element names that createFromXml reads, with no defaults.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var castedBlock = block as SetViewValue;
            blockXml.SetValue(SetViewValueXml.Input, castedBlock.Input);
            blockXml.SetValue(SetViewValueXml.Property, castedBlock.Property);
            blockXml.SetValue(SetViewValueXml.ViewInput, castedBlock.ViewInput);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetViewValue();
        }
    }
}
