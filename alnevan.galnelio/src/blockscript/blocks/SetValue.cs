/*
 * Data of a block that gives the Output name a value, with a text value and a boolean value both
 * held as strings.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class SetValue : Block
    {
        public string Output { get; set; }
        public string TextValue { get; set; }
        public string BooleanValue { get; set; }

        public override string BlockName
        {
            get { return SetValueLoader.SetValueXml.SetValue; }
        }
    }
}
