/*
 * Wraps a property collection as an item behavior definition with three string settings: HubDef,
 * StartStep and Path. Each getter reads Properties under a key from the private Names class. Each
 * setter writes under the same key and returns the instance, so calls chain, for example new
 * ItemBehavior().HubDef(h).StartStep(s).Path(p).
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class ItemBehavior : Propertied
    {
        public ItemBehavior() : base(Names.ItemBehavior) { }
        /// <summary>
        /// Wraps an existing property collection instead of starting from the ItemBehavior name;
        /// ItemBehaviorCollection uses this constructor for each entry.
        /// </summary>
        public ItemBehavior(PropertyCollection properties) : base(properties) { }

        //
        // HubDef
        //
        public string HubDef()
        {
            return Properties.String(Names.HubDef);
        }

        public ItemBehavior HubDef(string hubDef)
        {
            Properties.String(Names.HubDef, hubDef);
            return this;
        }
        //
        // StartStep
        //
        public string StartStep()
        {
            return Properties.String(Names.StartStep);
        }
        public ItemBehavior StartStep(string startStep)
        {
            Properties.String(Names.StartStep, startStep);
            return this;
        }
        public string Path()
        {
            return Properties.String(Names.Path);
        }
        public ItemBehavior Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        private static class Names
        {
            public const string ItemBehavior = "ItemBehavior";
            public const string HubDef = "HubDef";
            public const string StartStep = "StartStep";
            public const string Path = "Path";
        }
    }
}
