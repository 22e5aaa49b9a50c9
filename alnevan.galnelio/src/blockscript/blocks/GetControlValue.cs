/*
 * Data of a block that reads a control: the control name and its name scope, the data type and
 * data path, and an Output name.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class GetControlValue : Block
    {
        public string ControlName { get; set; }
        public string Output { get; set; }
        public string DataType { get; set; }
        public string DataPath { get; set; }
        public ControlNameScope Scope { get; set; }

        public override string BlockName
        {
            get { return GetControlValueLoader.GetControlValueXml.GetControlValue; }
        }
    }
}
