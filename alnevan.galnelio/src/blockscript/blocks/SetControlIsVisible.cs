/*
 * Data of a block that shows or hides a named control, found in the given name scope, according to
 * the IsVisible flag.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class SetControlIsVisible : Block
    {
        public string ControlName { get; set; }
        public bool IsVisible { get; set; }
        public ControlNameScope Scope { get; set; }

        public override string BlockName
        {
            get { return SetControlIsVisibleLoader.SetControlIsVisibleXml.SetControlIsVisible; }
        }
    }
}
