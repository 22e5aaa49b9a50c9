/*
 * Converts SetControlValue blocks to and from XML. Each block holds a control name, an input name,
 * a data type kept as text, and a name scope that defaults to ControlNameScope.Default. The base
 * BlockLoader handles the common block data first on both paths.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetControlValueLoader : BlockLoader
    {
        public static class SetControlValueXml
        {
            public const string SetControlValue = "SetControlValue";
            public const string SetControlValues = "SetControlValues";
            public const string ControlName = "ControlName";
            public const string Input = "Input";
            public const string DataType = "DataType";
            public const string Scope = "Scope";
        }

        public SetControlValueLoader() : base(SetControlValueXml.SetControlValue, SetControlValueXml.SetControlValues)
        {
        }

        /// <summary>
        /// DataType is read with GetString and stored as text; nothing here parses or validates it.
        /// A missing Scope falls back to ControlNameScope.Default, and a block of another type
        /// makes the casts null and the assignments throw.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            (block as SetControlValue).ControlName = blockXml.GetString(SetControlValueXml.ControlName);
            (block as SetControlValue).Input = blockXml.GetString(SetControlValueXml.Input);
            (block as SetControlValue).DataType = blockXml.GetString(SetControlValueXml.DataType);
            (block as SetControlValue).Scope = blockXml.GetEnum(SetControlValueXml.Scope, ControlNameScope.Default);
        }

        /// <summary>
        /// Only Scope gets an explicit default on writing, matching the read-side fallback; the
        /// three string fields are written as they are.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var castedBlock = block as SetControlValue;
            blockXml.SetValue(SetControlValueXml.ControlName, castedBlock.ControlName);
            blockXml.SetValue(SetControlValueXml.Input, castedBlock.Input);
            blockXml.SetValue(SetControlValueXml.DataType, castedBlock.DataType);
            blockXml.SetValue(SetControlValueXml.Scope, castedBlock.Scope.ToString(), ControlNameScope.Default.ToString());
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetControlValue();
        }
    }
}
