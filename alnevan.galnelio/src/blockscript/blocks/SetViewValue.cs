/*
 * Data of a block that sets a named property of the view given by ViewInput to the value from
 * Input.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class SetViewValue : Block
    {
        public string Input { get; set; }
        public string Property { get; set; }
        public string ViewInput { get; set; }

        public override string BlockName
        {
            get { return SetViewValueLoader.SetViewValueXml.SetViewValue; }
        }
    }
}
