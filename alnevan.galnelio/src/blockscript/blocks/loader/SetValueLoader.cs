/*
 * Converts SetValue blocks to and from XML. Each block holds an output name, a text value and a
 * boolean value, all three as strings. The base BlockLoader handles the common block data first.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetValueLoader : BlockLoader
    {
        public static class SetValueXml
        {
            public const string SetValue = "SetValue";
            public const string SetValues = "SetValues";
            public const string Output = "Output";
            public const string TextValue = "TextValue";
            public const string BooleanValue = "BooleanValue";
        }

        public SetValueLoader() : base(SetValueXml.SetValue, SetValueXml.SetValues)
        {
        }

        /// <summary>
        /// BooleanValue is read with GetString, so it stays text; no conversion to bool happens in
        /// this loader.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            (block as SetValue).Output = blockXml.GetString(SetValueXml.Output);
            (block as SetValue).TextValue = blockXml.GetString(SetValueXml.TextValue);
            (block as SetValue).BooleanValue = blockXml.GetString(SetValueXml.BooleanValue);
        }

        /// <summary>
        /// The three fields are written in the same string form they were read in, with no defaults
        /// given.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var castedBlock = block as SetValue;
            blockXml.SetValue(SetValueXml.Output, castedBlock.Output);
            blockXml.SetValue(SetValueXml.TextValue, castedBlock.TextValue);
            blockXml.SetValue(SetValueXml.BooleanValue, castedBlock.BooleanValue);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetValue();
        }
    }
}
