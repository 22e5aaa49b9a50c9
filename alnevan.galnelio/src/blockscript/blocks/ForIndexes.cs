/*
 * A loop block: fixed start and end indexes or the names of inputs that supply them, a step, the
 * output name for the current index, and the blocks run for each index.
 */
using System.Collections.Generic;
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class ForIndexes : Block
    {
        public ForIndexes()
        {
            // Each starts as an empty list, not null.
            Each = new List<Block>();
        }

        public long StartIndex { get; set; }
        public long EndIndex { get; set; }
        public string StartIndexInput { get; set; }
        public string EndIndexInput { get; set; }
        public string OutputCurrentIndex { get; set; }
        public long IndexIncrement { get; set; }
        public List<Block> Each { get; set; }

        public override string BlockName
        {
            get { return ForIndexesLoader.ForIndexesXml.ForIndexes; }
        }
    }
}
