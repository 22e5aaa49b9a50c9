/*
 * Shaped like IfEmpty, with one Input and Then and Else block lists that are both created empty;
 * only its block name differs.
 */
using System.Collections.Generic;
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class IfNotEmpty : Block
    {
        public IfNotEmpty()
        {
            Then = new List<Block>();
            Else = new List<Block>();
        }

        public string Input { get; set; }
        public List<Block> Then { get; set; }
        public List<Block> Else { get; set; }

        public override string BlockName
        {
            get { return IfNotEmptyLoader.IfNotEmptyXml.IfNotEmpty; }
        }
    }
}
