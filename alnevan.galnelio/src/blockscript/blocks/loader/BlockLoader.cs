/*
 * Keeps a static table from element name to loader and uses it to turn a container element of
 * mixed block elements into a list of Block objects, and the list back into XML. On reading, each
 * child element's name picks the loader. On writing, each block's BlockName picks it, so a block
 * type round-trips only if its BlockName equals the key it is registered under. Names with no
 * loader are skipped in both directions without an error. IfEmptyLoader and ForIndexesLoader call
 * these list methods for their nested block lists, so scripts can nest to any depth.
 */
using alnevan.galnelio.appresource;
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public abstract class BlockLoader : AppResourceLoaderBase<Block>
    {
        public static class BlockXml
        {
            public const string Block = "Block";
            public const string Blocks = "Blocks";
        }

        /// <summary>
        /// Keyed by each block type's singular element name. It is filled once in the static
        /// constructor and only read after that.
        /// </summary>
        private static Dictionary<string, BlockLoader> _blockLoaders;

        static BlockLoader()
        {
            // Dictionary.Add throws on a repeated key, so every name registered below must be
            // unique. A duplicate would make the type initializer fail, and every later use of
            // BlockLoader would throw TypeInitializationException.
            _blockLoaders = new Dictionary<string, BlockLoader>();
            _blockLoaders.Add(AccountProfileUpdateLoader.AccountProfileUpdateXml.AccountProfileUpdate, new AccountProfileUpdateLoader());
            _blockLoaders.Add(AppConfigureLoader.AppConfigureXml.AppConfigure, new AppConfigureLoader());
            _blockLoaders.Add(CommunityContactAddLoader.CommunityContactAddXml.CommunityContactAdd, new CommunityContactAddLoader());
            _blockLoaders.Add(CompanyProfileUpdateLoader.CompanyProfileUpdateXml.CompanyProfileUpdate, new CompanyProfileUpdateLoader());
            _blockLoaders.Add(EntityCreateLoader.EntityCreateXml.EntityCreate, new EntityCreateLoader());
            _blockLoaders.Add(EntityGetLoader.EntityGetXml.EntityGet, new EntityGetLoader());
            _blockLoaders.Add(EntityImportLoader.EntityImportXml.EntityImport, new EntityImportLoader());
            _blockLoaders.Add(EntityUpdateLoader.EntityUpdateXml.EntityUpdate, new EntityUpdateLoader());
            _blockLoaders.Add(GroupMemberAddLoader.GroupMemberAddXml.GroupMemberAdd, new GroupMemberAddLoader());
            _blockLoaders.Add(GetControlValueLoader.GetControlValueXml.GetControlValue, new GetControlValueLoader());
            _blockLoaders.Add(GetEntityValueLoader.GetEntityValueXml.GetEntityValue, new GetEntityValueLoader());
            _blockLoaders.Add(IfLoader.IfXml.If, new IfLoader());
            _blockLoaders.Add(SetControlIsVisibleLoader.SetControlIsVisibleXml.SetControlIsVisible, new SetControlIsVisibleLoader());
            _blockLoaders.Add(SetControlValueLoader.SetControlValueXml.SetControlValue, new SetControlValueLoader());
            _blockLoaders.Add(SetValueLoader.SetValueXml.SetValue, new SetValueLoader());
            _blockLoaders.Add(ShowMessageLoader.ShowMessageXml.ShowMessage, new ShowMessageLoader());
            _blockLoaders.Add(IfEmptyLoader.IfEmptyXml.IfEmpty, new IfEmptyLoader());
            _blockLoaders.Add(ForIndexesLoader.ForIndexesXml.ForIndexes, new ForIndexesLoader());
            _blockLoaders.Add(GetParameterValueLoader.GetParameterValueXml.GetParameterValue, new GetParameterValueLoader());
            _blockLoaders.Add(SetViewValueLoader.SetViewValueXml.SetViewValue, new SetViewValueLoader());
            _blockLoaders.Add(IfNotEmptyLoader.IfNotEmptyXml.IfNotEmpty, new IfNotEmptyLoader());
            _blockLoaders.Add(NativeLoader.Xml.Native, new NativeLoader());
            _blockLoaders.Add(ExecuteWorkflowActionLoader.ExecuteWorkflowActionXml.ExecuteWorkflowAction, new ExecuteWorkflowActionLoader());
            _blockLoaders.Add(GroupCreateLoader.Xml.GroupCreate, new GroupCreateLoader());
            _blockLoaders.Add(GroupAppPermissionSetLoader.Xml.GroupAppPermissionSet, new GroupAppPermissionSetLoader());
            _blockLoaders.Add(NopLoader.NopXml.Nop, new NopLoader());
        }

        public BlockLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName)
        { }

        /// <summary>
        /// Returns null instead of throwing for an unregistered name, which is what lets both list
        /// methods skip unknown blocks.
        /// </summary>
        private static BlockLoader resolveLoader(string blockName)
        {
            if (!_blockLoaders.ContainsKey(blockName))
            {
                return null;
            }
            return _blockLoaders[blockName];
        }

        public static List<Block> CreateListFromXml(XElement blocksXml)
        {
            List<Block> blockList = new List<Block>();

            // Only direct child elements are visited, and text or comment nodes are ignored. An
            // empty container gives an empty list, never null.
            foreach (XElement blockXml in blocksXml.Elements())
            {
                // XName.ToString gives the plain local name only when the element has no
                // namespace. A namespaced element renders as {namespace}name and matches no key.
                BlockLoader loader = resolveLoader(blockXml.Name.ToString());
                if (loader != null)
                {
                    // Document order is kept. For <Blocks><If/><Foo/><SetValue/></Blocks> the
                    // result holds two blocks, If then SetValue, because Foo has no registered
                    // loader and is dropped.
                    Block block = loader.CreateFromXml(blockXml);
                    blockList.Add(block);
                }


            }

            return blockList;
        }
        /// <summary>
        /// Uses the default Blocks wrapper name.
        /// </summary>
        public static XElement CreateListXml(IEnumerable<Block> blocks)
        {
            return CreateListXml(blocks, BlockXml.Blocks);
        }
        /// <summary>
        /// pluralXmlName becomes the wrapper element's name. That is how nested lists such as Then,
        /// Else or Each are written with this same code, and read back by looking up that wrapper
        /// and passing it to CreateListFromXml.
        /// </summary>
        public static XElement CreateListXml(IEnumerable<Block> blocks, string pluralXmlName)
        {

            XElement blocksXml = new XElement(pluralXmlName);

            foreach (Block block in blocks)
            {

                // A block whose BlockName has no entry in the table is left out of the output
                // without any error.
                BlockLoader loader = resolveLoader(block.BlockName);
                if (loader != null)
                {
                    blocksXml.Add(loader.CreateXml(block));
                }

            }

            return blocksXml;
        }
    }


}
