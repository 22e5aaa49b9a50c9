/*
 * A block whose only content is a collection of settings; its block name comes from NativeLoader's
 * XML names.
 */
using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.setting;

namespace alnevan.galnelio.blockscript.blocks
{
    public class Native : Block
    {
        public SettingCollection Settings { get; set; }

        public override string BlockName
        {
            get { return NativeLoader.Xml.Native; }
        }
    }
}
