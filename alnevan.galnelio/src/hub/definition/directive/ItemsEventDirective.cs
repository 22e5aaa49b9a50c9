/*
 * Describes an items event directive with a name, a path, an event name and an optional Where
 * condition, which is separate from the base directive condition. The strings go through the
 * property collection. The Where condition sits in its own child collection, created only when a
 * non-null condition is first set. onPropertiesSet restores that child from stored properties.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class ItemsEventDirective : Directive
    {
        /// <summary>
        /// Null until a non-null condition is set or a stored Where child is loaded.
        /// </summary>
        protected ConditionCollection _where;
        public String Name()
        {
            return Properties.String(Names.Name);
        }

        public ItemsEventDirective Name(String name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public String Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsEventDirective Path(String path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public String Event()
        {
            return Properties.String(Names.Event);
        }

        public ItemsEventDirective Event(String eventName)
        {
            Properties.String(Names.Event, eventName);
            return this;
        }

        /// <summary>
        /// Returns the first entry of the Where collection, or null when it was never created or
        /// has been cleared.
        /// </summary>
        public Condition When()
        {
            var cond = _where;

            return cond == null ? null : cond.FirstOrDefault();
        }

        /// <summary>
        /// Unlike the base Condition setter, a null argument only clears an existing collection and
        /// never creates an empty Where child. A non-null argument replaces whatever was there.
        /// </summary>
        public ItemsEventDirective When(Condition visibleWhen)
        {
            if (_where != null)
            {
                _where.Clear();
            }

            if (visibleWhen != null)
            {
                if (_where == null)
                {
                    _where = new ConditionCollection(Properties.New(Names.Where));
                }

                _where.Add(visibleWhen);
            }

            return this;
        }
        
        public ItemsEventDirective() : base(Names.ItemsEvent) {}

        public ItemsEventDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        /// <summary>
        /// Restores the base condition first, then wraps any stored Where child.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var where = Properties.Properties(Names.Where);

            if (where != null)
            {
                _where = new ConditionCollection(where);
            }
        }

        static class Names
        {
            public const string ItemsEvent = "ItemsEvent";
            public const string Name = "Name";
            public const string Path = "Path";
            public const string Event = "Event";
            public const string Where = "Where";
        }
    }
}
