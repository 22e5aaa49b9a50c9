/*
 * Converts ShowMessage blocks to and from XML. Each block holds a caption and a details string on
 * top of the common block data handled by BlockLoader.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class ShowMessageLoader : BlockLoader
    {
        public static class ShowMessageXml
        {
            public const string ShowMessage = "ShowMessage";
            public const string ShowMessages = "ShowMessages";
            public const string Caption = "Caption";
            public const string Details = "Details";
        }

        public ShowMessageLoader() : base(ShowMessageXml.ShowMessage, ShowMessageXml.ShowMessages)
        {
        }

        /// <summary>
        /// block must be a ShowMessage, since each as cast otherwise yields null and the assignment
        /// throws.
        /// </summary>
        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            (block as ShowMessage).Caption = blockXml.GetString(ShowMessageXml.Caption);
            (block as ShowMessage).Details = blockXml.GetString(ShowMessageXml.Details);
        }

        /// <summary>
        /// Caption and Details are written under the same names they are read from, so a saved
        /// message loads back with both strings.
        /// </summary>
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            var castedBlock = block as ShowMessage;
            blockXml.SetValue(ShowMessageXml.Caption, castedBlock.Caption);
            blockXml.SetValue(ShowMessageXml.Details, castedBlock.Details);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new ShowMessage();
        }
    }
}
