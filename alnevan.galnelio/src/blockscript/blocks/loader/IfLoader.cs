/*
 * Converts If blocks to and from XML. A condition is made of two input strings and an operator,
 * plus two nested block lists for Then and Else. The base BlockLoader handles common block data
 * and the recursive CreateListFromXml and CreateListXml, so nested blocks of any kind are loaded
 * by their own loaders. Reading and writing use the same element names and the same Equals
 * operator default, so the two paths match.
 */
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.condition;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class IfLoader : BlockLoader
    {
        public static class IfXml
        {
            public const string If = "If";
            public const string Ifs = "Ifs";
            public const string Then = "Then";
            public const string Else = "Else";
            public const string LeftInput = "LeftInput";
            public const string RightInput = "RightInput";
            public const string Operator = "Operator";
        }

        public IfLoader() : base(IfXml.If, IfXml.Ifs)
        {
        }

        /// <summary>
        /// A missing Operator falls back to OperatorType.Equals. Then and Else are filled with
        /// AddRange, so loaded blocks are appended to whatever those lists already hold, and an
        /// absent Then or Else element leaves that list untouched.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            var ifBlockBlock = block as If;
            //Condition
            ifBlockBlock.LeftInput = blockXml.GetString(IfXml.LeftInput);
            ifBlockBlock.RightInput = blockXml.GetString(IfXml.RightInput);
            ifBlockBlock.Operator = blockXml.GetEnum(IfXml.Operator, OperatorType.Equals);
            // Then
            var thenXml = blockXml.Element(IfXml.Then);
            if (thenXml != null)
            {
                ifBlockBlock.Then.AddRange(CreateListFromXml(thenXml));
            }
            // Else
            var elseXml = blockXml.Element(IfXml.Else);
            if (elseXml != null)
            {
                ifBlockBlock.Else.AddRange(CreateListFromXml(elseXml));
            }
        }

        /// <summary>
        /// A null or empty Then or Else list writes no element, which the read side treats the same
        /// as an empty list. Operator is written with Equals as its default, the same value the
        /// read side falls back to.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var ifBlockBlock = block as If;
            //Condition
            blockXml.SetValue(IfXml.LeftInput, ifBlockBlock.LeftInput);
            blockXml.SetValue(IfXml.RightInput, ifBlockBlock.RightInput);
            blockXml.SetValue(IfXml.Operator, ifBlockBlock.Operator.ToString(), OperatorType.Equals.ToString());

            // Then
            if (ifBlockBlock.Then != null && ifBlockBlock.Then.Count > 0)
            {
                var thenXml = CreateListXml(ifBlockBlock.Then, IfXml.Then);
                blockXml.Add(thenXml);
            }

            // Else
            if (ifBlockBlock.Else != null && ifBlockBlock.Else.Count > 0)
            {
                var elseXml = CreateListXml(ifBlockBlock.Else, IfXml.Else);
                blockXml.Add(elseXml);
            }
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new If();
        }
    }
}
