/*
 * Data of a block that shows a message made of a caption and its details.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class ShowMessage : Block
    {
        public string Caption { get; set; }
        public string Details { get; set; }

        public override string BlockName
        {
            get { return ShowMessageLoader.ShowMessageXml.ShowMessage; }
        }
    }
}
