/*
 * Reads and writes the ForIndexes block. It holds a start index and an end index, each given
 * either as a fixed long or as an input name, an output name for the current index, and a nested
 * Each list of blocks. The nested list goes back through BlockLoader's list methods. So the loop
 * body may hold any registered block, including another ForIndexes, and unknown blocks inside it
 * are dropped just as at the top level.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class ForIndexesLoader : BlockLoader
    {
        public static class ForIndexesXml
        {
            public const string ForIndexes = "ForIndexes";
            /// <summary>
            /// The plural name handed to the base constructor is ForIndexesList; it is not formed
            /// by adding an s.
            /// </summary>
            public const string ForIndexesList = "ForIndexesList";
            public const string StartIndex = "StartIndex";
            public const string StartIndexInput = "StartIndexInput";
            public const string EndIndex = "EndIndex";
            public const string EndIndexInput = "EndIndexInput";
            public const string OutputCurrentIndex = "OutputCurrentIndex";

            public const string Each = "Each";
            
        }

        public ForIndexesLoader():base(ForIndexesXml.ForIndexes, ForIndexesXml.ForIndexesList)
        {}
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);

            // Expects the ForIndexes made by createNew; any other type leaves forIndexes null, and
            // the first assignment throws.
            ForIndexes forIndexes = block as ForIndexes;

            // Both the fixed value and the input name are read for each index; this loader does
            // not choose between them.
            forIndexes.StartIndex = blockXml.GetLong(ForIndexesXml.StartIndex);
            forIndexes.StartIndexInput = blockXml.GetString(ForIndexesXml.StartIndexInput);

            forIndexes.EndIndex = blockXml.GetLong(ForIndexesXml.EndIndex);
            forIndexes.EndIndexInput = blockXml.GetString(ForIndexesXml.EndIndexInput);

            forIndexes.OutputCurrentIndex = blockXml.GetString(ForIndexesXml.OutputCurrentIndex);
            

            // The body lives in an Each wrapper element, which is the same name createXml passes
            // as the wrapper for CreateListXml.
            XElement each = blockXml.Element(ForIndexesXml.Each);
            if (each != null)
            {

                // AddRange appends to the list the new block already holds. For
                // <Each><SetValue/><Bogus/></Each> the body gains one block, because Bogus has no
                // registered loader.
                forIndexes.Each.AddRange(BlockLoader.CreateListFromXml(each));

            }

        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);

            ForIndexes forIndexes = block as ForIndexes;
            
             
            blockXml.SetValue(ForIndexesXml.StartIndex, forIndexes.StartIndex,0);
            blockXml.SetValue(ForIndexesXml.StartIndexInput, forIndexes.StartIndexInput);            
            blockXml.SetValue(ForIndexesXml.EndIndex, forIndexes.EndIndex,0);
            blockXml.SetValue(ForIndexesXml.EndIndexInput, forIndexes.EndIndexInput);

            blockXml.SetValue(ForIndexesXml.OutputCurrentIndex, forIndexes.OutputCurrentIndex);

            // A null or empty body writes no Each element, and reading a block without Each leaves
            // the body as createNew made it. So an empty body stays empty across a round trip.
            if (forIndexes.Each != null && forIndexes.Each.Count > 0)
            {
                blockXml.Add(BlockLoader.CreateListXml(forIndexes.Each, ForIndexesXml.Each));
            }
          
        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new ForIndexes();
        }
    }
}
