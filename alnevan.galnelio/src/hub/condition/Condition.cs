/*
 * Forms the base node of a condition tree whose children are themselves conditions. Each node
 * carries a name, and createCondition is handed to the base as the factory that turns a
 * PropertyCollection back into the matching subclass by that name. The names the subclasses pass
 * to their base and the names listed in createCondition must therefore stay in step.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.condition
{
    public class Condition : PropertiedCollection<Condition>
    {
        public Condition(string name)
            : base(name, createCondition)
        {
        }

        public Condition(string name, System.Collections.Generic.IEnumerable<Condition> conditions)
            : base(name, createCondition)
        {
            // A null sequence leaves the condition with no children instead of failing.
            if (conditions != null)
            {
                foreach (var c in conditions)
                {
                    this.Add(c);
                }
            }
        }

        public Condition(PropertyCollection properties)
            : base(properties, createCondition)
        {
        }

        /// <summary>
        /// Make this a child of another Condition.
        /// </summary>
        public Condition MakeChildOf(Condition parent)
        {
            // The parent is returned rather than this, so a chained call continues on the parent.
            parent.Add(this);

            return parent;
        }

        internal static Condition createCondition(PropertyCollection properties)
        {
            // Each name here must equal the one its subclass passes to its base. An unlisted name
            // throws PlatformException, and that includes a name given to the plain
            // Condition(string) constructor.
            switch (properties.PropertyName)
            {
                case "AllOf":
                    return new AllOfCondition(properties);

                case "AnyOf":
                    return new AnyOfCondition(properties);

                case "Data":
                    return new DataCondition(properties);

                case "TaskStatus":
                    return new TaskStatusCondition(properties);

                case "Constant":
                    return new ConstantCondition(properties);

                case "Match":
                    return new MatchCondition(properties);

                case "Flag":
                    return new FlagCondition(properties);

                default:
                    throw new PlatformException(String.Format("Unknown Condition '{0}'", properties.PropertyName));
            }
        }
    }
}
