/*
 * Maps the AccountProfileUpdate block to and from XML. The base block loader handles the common
 * block fields first, and the only extra content is one nested Entity element, which is read and
 * written by a single EntityLoader that all instances share. createNew supplies the empty block
 * that createFromXml then fills.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    /// <summary>
    /// Loader for the AccountProfileUpdate block, whose only own content is a nested Entity
    /// element.
    /// </summary>
    public class AccountProfileUpdateLoader : BlockLoader
    {
        public static class AccountProfileUpdateXml
        {
            public const string AccountProfileUpdate = "AccountProfileUpdate";
            public const string AccountProfileUpdates = "AccountProfileUpdates";

            public const string Entity = "Entity";
        }

        /// <summary>
        /// Created once in the static constructor and shared by every instance of this loader.
        /// </summary>
        private static EntityLoader _entityLoader;

        static AccountProfileUpdateLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public AccountProfileUpdateLoader() : base(AccountProfileUpdateXml.AccountProfileUpdate, AccountProfileUpdateXml.AccountProfileUpdates)
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            AccountProfileUpdate action = block as AccountProfileUpdate;

            // Only the first Entity child is read; without one, Entity keeps whatever value the
            // new block was given.
            XElement entityXml = blockXml.Element(AccountProfileUpdateXml.Entity);
            if (entityXml != null)
            {
                action.Entity = _entityLoader.CreateFromXml(entityXml);
            }
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            AccountProfileUpdate action = block as AccountProfileUpdate;

            // A null Entity adds nothing, so a later read finds no Entity child.
            if (action.Entity != null)
            {
                blockXml.Add(_entityLoader.CreateXml(action.Entity));
            }
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new AccountProfileUpdate();
        }
    }
}
