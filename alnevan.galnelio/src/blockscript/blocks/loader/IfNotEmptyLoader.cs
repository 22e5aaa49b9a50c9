/*
 * Converts IfNotEmpty blocks to and from XML. The block holds a single Input name and nested Then
 * and Else block lists. The nested lists go through the base BlockLoader's list helpers, and the
 * branches are read and written with the same element names.
 */
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class IfNotEmptyLoader : BlockLoader
    {
        public static class IfNotEmptyXml
        {
            public const string IfNotEmpty = "IfNotEmpty";
            public const string IfNotEmpties = "IfNotEmpties";
            public const string Then = "Then";
            public const string Else = "Else";
            public const string Input = "Input";
        }

        public IfNotEmptyLoader() : base(IfNotEmptyXml.IfNotEmpty, IfNotEmptyXml.IfNotEmpties)
        {
        }

        /// <summary>
        /// block must be an IfNotEmpty, or the as cast gives null and the first assignment throws.
        /// Branch blocks are appended with AddRange, and a missing Then or Else element leaves that
        /// list as it was.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            var ifBlockBlock = block as IfNotEmpty;
            //Condition
            ifBlockBlock.Input = blockXml.GetString(IfNotEmptyXml.Input);
            // Then
            var thenXml = blockXml.Element(IfNotEmptyXml.Then);
            if (thenXml != null)
            {
                ifBlockBlock.Then.AddRange(CreateListFromXml(thenXml));
            }
            // Else
            var elseXml = blockXml.Element(IfNotEmptyXml.Else);
            if (elseXml != null)
            {
                ifBlockBlock.Else.AddRange(CreateListFromXml(elseXml));
            }
        }

        /// <summary>
        /// Branches that are null or empty write no element. On reading, an absent element adds
        /// nothing, so an empty branch survives a save and reload.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var ifBlockBlock = block as IfNotEmpty;
            //Condition
            blockXml.SetValue(IfNotEmptyXml.Input, ifBlockBlock.Input);

            // Then
            if (ifBlockBlock.Then != null && ifBlockBlock.Then.Count > 0)
            {
                var thenXml = CreateListXml(ifBlockBlock.Then, IfNotEmptyXml.Then);
                blockXml.Add(thenXml);
            }

            // Else
            if (ifBlockBlock.Else != null && ifBlockBlock.Else.Count > 0)
            {
                var elseXml = CreateListXml(ifBlockBlock.Else, IfNotEmptyXml.Else);
                blockXml.Add(elseXml);
            }
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new IfNotEmpty();
        }
    }
}
