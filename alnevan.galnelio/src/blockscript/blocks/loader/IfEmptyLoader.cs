/*
 * Reads and writes the IfEmpty block: an Input name and two nested lists of blocks, Then and Else.
 * Each list sits in its own wrapper element and goes through BlockLoader's list methods. So either
 * branch may hold any registered block, including further IfEmpty blocks, and unknown blocks
 * inside a branch are dropped.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class IfEmptyLoader : BlockLoader
    {
        public static class IfEmptyXml
        {
            public const string IfEmpty = "IfEmpty";
            public const string IfEmpties = "IfEmpties";
            public const string Then = "Then";
            public const string Else = "Else";

            public const string Input = "Input";
            
        }

        public IfEmptyLoader():base(IfEmptyXml.IfEmpty, IfEmptyXml.IfEmpties)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);

            // Expects the IfEmpty from createNew; any other type leaves action null, and the first
            // assignment throws.
            IfEmpty action = block as IfEmpty;

            action.Input = blockXml.GetString(IfEmptyXml.Input);
            

            // Then is optional. AddRange appends to the list the new block already holds, so a
            // missing Then leaves that list as createNew made it.
            XElement then = blockXml.Element(IfEmptyXml.Then);
            if (then != null)
            {

                // For <Then><SetValue/><ShowMessage/></Then> the Then list gains two blocks in
                // document order.
                action.Then.AddRange( BlockLoader.CreateListFromXml(then));

            }

            // Else is read the same way and independently of Then, so a block may have either
            // branch, both or neither.
            XElement el = blockXml.Element(IfEmptyXml.Else);
            if (el != null)
            {

                action.Else.AddRange( BlockLoader.CreateListFromXml(el));

            }

        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            IfEmpty action = block as IfEmpty;

            blockXml.SetValue(IfEmptyXml.Input, action.Input);
            
            // A null or empty branch writes no wrapper element, which the reader treats as an
            // empty branch.
            if (action.Then != null && action.Then.Count > 0)
            {
                // The wrapper is named Then, the same name that createFromXml looks up.
                blockXml.Add( BlockLoader.CreateListXml(action.Then, IfEmptyXml.Then));
            }


            if (action.Else != null && action.Else.Count > 0)
            {
                blockXml.Add(BlockLoader.CreateListXml(action.Else, IfEmptyXml.Else));
            }

        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new IfEmpty();
        }
    }
}
