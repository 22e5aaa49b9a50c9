/*
 * A conditional block that compares a left and a right input with an operator and holds the blocks
 * for its Then and Else branches.
 */
using System.Collections.Generic;
using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.blockscript.blocks
{
    public class If : Block
    {
        public If()
        {
            // Both branch lists start empty, so a branch without blocks is an empty list, not
            // null.
            Then = new List<Block>();
            Else = new List<Block>();
        }

        public string LeftInput { get; set; }
        public string RightInput { get; set; }
        public OperatorType Operator { get; set; }
        public List<Block> Then { get; set; }
        public List<Block> Else { get; set; }

        public override string BlockName
        {
            get { return IfLoader.IfXml.If; }
        }
    }
}
