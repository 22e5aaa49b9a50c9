/*
 * One selectable config definition with a name and a display label, held in its own property
 * collection; a new item is created under the property name "DefinitionItem".
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.config
{
    public class HubConfigDefinitionItem : Propertied
    {
        #region Properties
        private static class Names
        {
            public const string DefinitionItem = "DefinitionItem";
            public const string Label = "Label";
            public const string Name = "Name";
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public HubConfigDefinitionItem Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public HubConfigDefinitionItem Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        #endregion

        #region ctors
        public HubConfigDefinitionItem() : base(Names.DefinitionItem) { }
        /// <summary>
        /// Wraps an existing collection; HubConfigDefinitionItemCollection's createItem uses this
        /// for each child it reads.
        /// </summary>
        public HubConfigDefinitionItem(PropertyCollection properties) : base(properties) { }
        #endregion
    }
}
