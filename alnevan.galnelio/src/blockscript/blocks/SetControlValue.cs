/*
 * Data of a block that writes an input's value, of the given data type, into a named control
 * looked up in the given scope.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class SetControlValue : Block
    {
        public string ControlName { get; set; }
        public string Input { get; set; }
        public string DataType { get; set; }
        public ControlNameScope Scope { get; set; }

        public override string BlockName
        {
            get { return SetControlValueLoader.SetControlValueXml.SetControlValue; }
        }
    }
}
