using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class CommunityContactAdd : Block
    {
        /// <summary>
        /// ContactKey is held as text; it is not checked or resolved here.
        /// </summary>
        public string ContactKey { get; set; }

        public override string BlockName
        {
            get { return CommunityContactAddLoader.CommunityContactAddXml.CommunityContactAdd; }
        }
    }
}
