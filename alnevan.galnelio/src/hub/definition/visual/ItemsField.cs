/*
 * Defines the base for the columns of an Items list. The non-generic ItemsField holds the getters
 * and the conditions that show or enable a column, while ItemsField<T> adds fluent setters that
 * return the concrete subclass type, so chains keep access to subclass members. Column settings
 * live in the inherited property collection; the visible and enabled conditions are also cached as
 * ConditionCollection fields that onPropertiesSet rebuilds on load and the setters create on
 * demand.
 */
using System;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;



namespace alnevan.galnelio.hub.definition.visual
{
    public abstract class ItemsField : Propertied, IPathed, IVisualElement
    {
        #region Properties
        /// <summary>
        /// Protected so the generic subclass can create and clear them; each stays null until a
        /// condition is set or loaded.
        /// </summary>
        protected ConditionCollection _visibleWhen;
        protected ConditionCollection _enabledWhen;

        public string HeaderLabel()
        {
            return Properties.String("HeaderLabel");
        }

        public string FieldGrouping()
        {
            return Properties.String("FieldGrouping");
        }

        public string Path()
        {
            return Properties.String("Path");
        }

        public PathScope PathScope()
        {
            // PathScope.Default is passed as the fallback value.
            return Properties.EnumOrDefault<PathScope>("PathScope", alnevan.galnelio.hub.definition.visual.PathScope.Default);
        }

        public bool IsRequired()
        {
            // IsRequired falls back to false, while WidthRatio passes no default and stays
            // nullable.
            return Properties.BoolOrDefault("IsRequired", false).Value;
        }

        public double? WidthRatio()
        {
            return Properties.DoubleOrDefault("WidthRatio");
        }


        public Condition VisibleWhen()
        {
            // Exposes only the first condition; the setters leave at most one in the collection.
            return _visibleWhen == null ? null : _visibleWhen.FirstOrDefault();
        }

        public Condition EnabledWhen()
        {
            return _enabledWhen == null ? null : _enabledWhen.FirstOrDefault();
        }
        #endregion


        #region .ctor

        public ItemsField(string name)
            : base(name)
        {
        }

        public ItemsField(PropertyCollection properties)
            : base(properties)
        {
        }
        #endregion


        /// <summary>
        /// Empty hook that Items calls when culturizing; ItemsField&lt;T&gt; overrides it to
        /// tokenize the header label.
        /// </summary>
        internal virtual void culturize(Func<string, string> tokenizer)
        {
        }

        #region IDatatize members
        /// <summary>
        /// Copies the attribute's data type onto the column; entityDef is not read.
        /// </summary>
        public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute)
        {
            DataType(entityDefAttribute.DataType);
        }

        public EntityAttributeDataType DataType()
        {
            return Properties.EnumOrDefault<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);
        }

        public ItemsField DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum("DataType", dataType);
            return this;
        }
        #endregion



        /// <summary>
        /// Protected so the ItemsField&lt;T&gt; setters use the same keys that the getters here
        /// spell as literals.
        /// </summary>
        protected static class Names
        {
            public const string HeaderLabel = "HeaderLabel";
            public const string FieldGrouping = "FieldGrouping";
            public const string Path = "Path";
            public const string PathScope = "PathScope";
            public const string DataType = "DataType";
            public const string WidthRatio = "WidthRatio";
            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
            public const string IsRequired = "IsRequired";
        }


        /// <summary>
        /// Rebuilds the condition caches from the VisibleWhen and EnabledWhen sub-collections when
        /// properties are assigned; absent keys leave the caches unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection visibleWhenPropertyCollection = Properties.Properties(Names.VisibleWhen);

            if (visibleWhenPropertyCollection != null)
                _visibleWhen = new ConditionCollection(visibleWhenPropertyCollection);

            PropertyCollection enabledWhenPropertyCollection = Properties.Properties(Names.EnabledWhen);

            if (enabledWhenPropertyCollection != null)
                _enabledWhen = new ConditionCollection(enabledWhenPropertyCollection);
        }
    }

    /// <summary>
    /// T is the concrete subclass, and `this as T` hands the instance back typed as that subclass
    /// so chained calls can reach its own setters.
    /// </summary>
    public abstract class ItemsField<T> : ItemsField
        where T : ItemsField<T>
    {
        public ItemsField(string name)
            : base(name)
        {
        }

        public ItemsField(PropertyCollection properties)
            : base(properties)
        {
        }


        public T HeaderLabel(string headerLabel)
        {
            Properties.String(Names.HeaderLabel, headerLabel);
            return this as T;
        }

        public T FieldGrouping(string fieldGrouping)
        {
            Properties.String(Names.FieldGrouping, fieldGrouping);
            return this as T;
        }

        public T Path(string path)
        {
            Properties.String(Names.Path, path);
            return this as T;
        }

        public T PathScope(PathScope pathScope)
        {
            Properties.Enum(Names.PathScope, pathScope);
            return this as T;
        }

        public T IsRequired(bool isRequired)
        {
            Properties.Bool(Names.IsRequired, isRequired);
            return this as T;
        }

        public T WidthRatio(double? widthRatio)
        {
            Properties.Double(Names.WidthRatio, widthRatio);
            return this as T;
        }


        /// <summary>
        /// Replaces the visible condition. An existing collection is emptied first, so passing null
        /// clears the condition but keeps the now-empty VisibleWhen sub-collection. A non-null
        /// condition creates the sub-collection on first use and becomes its only entry.
        /// </summary>
        public T VisibleWhen(Condition visibleWhen)
        {
            if (_visibleWhen != null)
                _visibleWhen.Clear();

            if (visibleWhen != null)
            {
                if (_visibleWhen == null)
                    _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));

                _visibleWhen.Add(visibleWhen);
            }

            return this as T;
        }

        /// <summary>
        /// Same replace-or-clear rule as VisibleWhen, applied to the enabled condition.
        /// </summary>
        public T EnabledWhen(Condition enabledWhen)
        {
            if (_enabledWhen != null)
                _enabledWhen.Clear();

            if (enabledWhen != null)
            {
                if (_enabledWhen == null)
                    _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));

                _enabledWhen.Add(enabledWhen);
            }

            return this as T;
        }


        /// <summary>
        /// Tokenizes only the header label and does not call the empty base method.
        /// </summary>
        internal override void culturize(Func<string, string> tokenizer)
        {
            HeaderLabel(tokenizer(HeaderLabel()));
        }

       
    }
}
