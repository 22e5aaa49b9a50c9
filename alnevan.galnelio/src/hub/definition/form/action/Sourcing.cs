/*
 * Describes where an action's data comes from or goes to, as a set of string properties and
 * nullable flag properties with fluent setters. It has no child collections, so every value lives
 * directly in its own properties, and the action classes attach its property collection as their
 * From or To child.
 */
namespace alnevan.galnelio.hub.definition.form.action
{
    using alnevan.galnelio.property;

    public class Sourcing : Propertied
    {
        #region Properties
        public string Attribute()
        {
            return this.Properties.String("Attribute");
        }
        public Sourcing Attribute(string attribute)
        {
            this.Properties.String("Attribute", attribute);
            return this;
        }

        public string Name()
        {
            return this.Properties.String("Name");
        }
        public Sourcing Name(string name)
        {
            this.Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Each flag is three-state: BoolOrDefault with a null default returns null when the key
        /// was never written, so callers can tell unset from false.
        /// </summary>
        public bool? UseItem()
        {
            return this.Properties.BoolOrDefault("UseItem", null);
        }
        public Sourcing UseItem(bool? useItem)
        {
            this.Properties.Bool("UseItem", useItem);
            return this;
        }

        public bool? UseForm()
        {
            return this.Properties.BoolOrDefault("UseForm", null);
        }
        public Sourcing UseForm(bool? useForm)
        {
            this.Properties.Bool("UseForm", useForm);
            return this;
        }

        public bool? UseOrigin()
        {
            return this.Properties.BoolOrDefault("UseOrigin", null);
        }
        public Sourcing UseOrigin(bool? useOrigin)
        {
            this.Properties.Bool("UseOrigin", useOrigin);
            return this;
        }

        /// <summary>
        /// Unlike the other Use settings, this one is a string, read and written under its own
        /// UsePath key.
        /// </summary>
        public string UsePath()
        {
            return this.Properties.String("UsePath");
        }
        public Sourcing UsePath(string path)
        {
            this.Properties.String("UsePath", path);
            return this;
        }

        /// <summary>
        /// Follows the same three-state rule as the Use flags, as does ConditionAppliesToMapSource
        /// below.
        /// </summary>
        public bool? ResolveMapSource()
        {
            return this.Properties.BoolOrDefault("ResolveMapSource", null);
        }
        public Sourcing ResolveMapSource(bool? resolveMapSource)
        {
            this.Properties.Bool("ResolveMapSource", resolveMapSource);
            return this;
        }

        public bool? ConditionAppliesToMapSource()
        {
            return this.Properties.BoolOrDefault("ConditionAppliesToMapSource", null);
        }
        public Sourcing ConditionAppliesToMapSource(bool? conditionAppliesToMapSource)
        {
            this.Properties.Bool("ConditionAppliesToMapSource", conditionAppliesToMapSource);
            return this;
        }
        #endregion

        /// <summary>
        /// A fresh sourcing takes the property name "MapData", whichever action slot it is later
        /// assigned to.
        /// </summary>
        public Sourcing()
            : base(Names.MapData)
        {
        }

        public Sourcing(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Adds nothing to the base, because there are no child collections to rebuild.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        static class Names
        {
            public const string MapData = "MapData";
            public const string Name = "Name";
            public const string Attribute = "Attribute";
            public const string UseItem = "UseItem";
            public const string UseOrigin = "UseOrigin";
            public const string UseForm = "UseForm";
            public const string UsePath = "UsePath";
            public const string ResolveMapSource = "ResolveMapSource";
            public const string ConditionAppliesToMapSource = "ConditionAppliesToMapSource";
        }

    }
}
