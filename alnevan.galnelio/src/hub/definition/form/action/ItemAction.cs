/*
 * Defines an action named "Item" that describes one item operation through a source Sourcing, a
 * target Sourcing, a mode and a path. Source and target are stored as child collections under From
 * and To and cached in fields, which the setters and onPropertiesSet keep aligned. Mode and path
 * are plain properties.
 */
namespace alnevan.galnelio.hub.definition.form.action
{
    using alnevan.galnelio.property;

    public class ItemAction : alnevan.galnelio.hub.definition.form.action.Action
    {
        /// <summary>
        /// Each field wraps its child collection and is null while that child is absent.
        /// </summary>
        Sourcing _from;
        Sourcing _to;

        #region Properties
        public Sourcing From()
        {
            return this._from;
        }
        /// <summary>
        /// A null argument writes null under From and clears the cached wrapper, so From() then
        /// returns null.
        /// </summary>
        public ItemAction From(Sourcing mapData)
        {
            this.Properties.Properties(Names.From, mapData == null ? null : mapData.Properties);
            this._from = mapData;
            return this;
        }
        public Sourcing To()
        {
            return this._to;
        }
        public ItemAction To(Sourcing mapData)
        {
            this.Properties.Properties(Names.To, mapData == null ? null : mapData.Properties);
            this._to = mapData;
            return this;
        }
        /// <summary>
        /// Falls back to ItemActionMode.Add when no Mode property is stored, so an action with no
        /// mode set reads as Add.
        /// </summary>
        public ItemActionMode Mode()
        {
            return this.Properties.EnumOrDefault<ItemActionMode>("Mode", ItemActionMode.Add);
        }
        public ItemAction Mode(ItemActionMode mode)
        {
            this.Properties.Enum(Names.Mode, mode);
            return this;
        }
        public string Path()
        {
            return this.Properties.String("Path");
        }
        public ItemAction Path(string path)
        {
            this.Properties.String("Path", path);
            return this;
        }
        #endregion

        public ItemAction()
            : base(Names.Item)
        {
        }

        public ItemAction(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// After the inherited condition is restored, From and To are rebuilt independently, so one
        /// may be present without the other.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var propSourcing = this.Properties.Properties(Names.From);

            if (propSourcing != null)
                this._from = new Sourcing(propSourcing);

            var prop = this.Properties.Properties(Names.To);

            if (prop != null)
                this._to = new Sourcing(prop);
        }

        static class Names
        {
            public const string Item = "Item";
            public const string From = "From";
            public const string Mode = "Mode";
            public const string Path = "Path";
            public const string To = "To";
            public const string Store = "Store";
        }

    }
}
