using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.blockscript.blocks
{
    public class AccountProfileUpdate : Block
    {
        public Entity Entity { get; set; }

        /// <summary>
        /// Names this block by its loader's element name instead of the base Block name.
        /// </summary>
        public override string BlockName
        {
            get { return AccountProfileUpdateLoader.AccountProfileUpdateXml.AccountProfileUpdate; }
        }
    }
}
