/*
 * Converts SetControlIsVisible blocks to and from XML. Each block holds a control name, a
 * visibility flag and a name scope. Defaults for the flag and the scope are given on the write
 * side, and the scope default matches its fallback on the read side.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetControlIsVisibleLoader : BlockLoader
    {
        public static class SetControlIsVisibleXml
        {
            public const string SetControlIsVisible = "SetControlIsVisible";
            public const string SetControlIsVisibles = "SetControlIsVisibles";
            public const string ControlName = "ControlName";
            public const string IsVisible = "IsVisible";
            public const string Scope = "Scope";
        }

        public SetControlIsVisibleLoader() : base(SetControlIsVisibleXml.SetControlIsVisible, SetControlIsVisibleXml.SetControlIsVisibles)
        {
        }

        /// <summary>
        /// Each line casts block again; if block is not a SetControlIsVisible, the cast gives null
        /// and the assignment throws. Scope falls back to ControlNameScope.Default when absent.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            (block as SetControlIsVisible).ControlName = blockXml.GetString(SetControlIsVisibleXml.ControlName);
            (block as SetControlIsVisible).IsVisible = blockXml.GetBool(SetControlIsVisibleXml.IsVisible);
            (block as SetControlIsVisible).Scope = blockXml.GetEnum(SetControlIsVisibleXml.Scope, ControlNameScope.Default);
        }

        /// <summary>
        /// IsVisible is written with false as its default, and Scope with Default, the same scope
        /// value the read side falls back to.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var castedBlock = block as SetControlIsVisible;
            blockXml.SetValue(SetControlIsVisibleXml.ControlName, castedBlock.ControlName);
            blockXml.SetValue(SetControlIsVisibleXml.IsVisible, castedBlock.IsVisible, false);
            blockXml.SetValue(SetControlIsVisibleXml.Scope, castedBlock.Scope.ToString(), ControlNameScope.Default.ToString());
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetControlIsVisible();
        }
    }
}
