/*
 * Defines the kinds of assignment a hub definition can hold, each a fluent wrapper over a
 * PropertyCollection that stores its settings by key. Getters read a key with a fallback value,
 * and setters write the key and return the instance so calls can be chained. Each subclass has two
 * constructors: one starts a fresh collection under its element name, and the other wraps a
 * collection that is already loaded. AssignmentCollection turns each child collection into the
 * matching subclass by comparing its PropertyName with those element names. A new subclass
 * therefore needs a case there before it can be created from a loaded collection.
 */
using System;
using alnevan.galnelio.condition;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.hub.definition.assignment
{
    /// <summary>
    /// T Boolean Assignment
    /// </summary>
    public class Boolean : Assignment
    {
        /// <summary>
        /// Internal so that AssignmentCollection can use the Boolean constant as a case label;
        /// renaming it changes which stored element names load as this class.
        /// </summary>
        internal static class Names
        {
            public const string Boolean = "Boolean";
            public const string Value = "Value";
        }

        /// <summary>
        /// T Value - bool?
        /// </summary>
        /// <returns></returns>
        public bool? Value()
        {
            // Passes null as the fallback, so an unset value reads back as null rather than false.
            return Properties.BoolOrDefault(Names.Value, null);
        }

        /// <summary>
        /// T Value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Boolean Value(bool? value)
        {
            // Returning this allows chaining, e.g. new Boolean().Value(true).To("x"); To comes
            // last because it returns the base type.
            Properties.Bool(Names.Value, value);
            return this;
        }
        #region Constructor
        /// <summary>
        /// Starts a new assignment under the element name Boolean, the same constant that
        /// createAssignment matches.
        /// </summary>
        public Boolean() : base(Names.Boolean) {}

        /// <summary>
        /// Wraps an existing collection; createAssignment builds instances through this
        /// constructor.
        /// </summary>
        public Boolean(PropertyCollection properties) : base(properties) {}
        #endregion
    }

    /// <summary>
    /// Stores an optional integer Offset, an OffsetFrom string and an OffsetType unit, and no value
    /// of its own.
    /// </summary>
    public class CurrentDateTime : Assignment
    {
        internal static class Names
        {
            public const string CurrentDateTime = "CurrentDateTime";
            public const string Offset = "Offset";
            public const string OffsetFrom = "OffsetFrom";
            public const string OffsetType = "OffsetType";
        }
        #region Instant Actions

        public int? Offset()
        {
            // The literal keys here and below equal the Names constants; changing either one alone
            // stops stored values from being read.
            return Properties.IntOrDefault("Offset", null);
        }

        public CurrentDateTime Offset(int? offset)
        {
            Properties.Int("Offset", offset);
            return this;
        }

        public string OffsetFrom()
        {
            return Properties.String("OffsetFrom");
        }

        public CurrentDateTime OffsetFrom(string offsetFrom)
        {
            Properties.String("OffsetFrom", offsetFrom);
            return this;
        }

        public DateOffsetType OffsetType()
        {
            // With no stored OffsetType this returns Day, so an Offset of 3 with no type reads as
            // 3 and Day.
            return Properties.EnumOrDefault<DateOffsetType>("OffsetType", DateOffsetType.Day);
        }

        public CurrentDateTime OffsetType(DateOffsetType type)
        {
            Properties.Enum("OffsetType", type);
            return this;
        }
        #endregion
        #region Constructor

        public CurrentDateTime() : base("CurrentDateTime") {}

        public CurrentDateTime(PropertyCollection properties) : base(properties) {}

        #endregion
    }

    /// <summary>
    /// Has the same keys and defaults as CurrentDateTime but its own element name, so
    /// createAssignment builds it as a separate class.
    /// </summary>
    public class CurrentDate : Assignment
    {
        internal static class Names
        {
            public const string CurrentDate = "CurrentDate";
            public const string Offset = "Offset";
            public const string OffsetFrom = "OffsetFrom";
            public const string OffsetType = "OffsetType";
        }
        #region Instant Actions

        public int? Offset()
        {
            return Properties.IntOrDefault("Offset", null);
        }

        public CurrentDate Offset(int? offset)
        {
            Properties.Int("Offset", offset);
            return this;
        }

        public string OffsetFrom()
        {
            return Properties.String("OffsetFrom");
        }

        public CurrentDate OffsetFrom(string offsetFrom)
        {
            Properties.String("OffsetFrom", offsetFrom);
            return this;
        }

        public DateOffsetType OffsetType()
        {
            return Properties.EnumOrDefault<DateOffsetType>("OffsetType", DateOffsetType.Day);
        }

        public CurrentDate OffsetType(DateOffsetType type)
        {
            Properties.Enum("OffsetType", type);
            return this;
        }
        #endregion
        #region Constructor

        public CurrentDate() : base("CurrentDate") {}

        public CurrentDate(PropertyCollection properties) : base(properties) {}

        #endregion
    }

    /// <summary>
    /// Stores a ResolvePath, a ResolveType and an optional nested MappingToText under the key
    /// ToText.
    /// </summary>
    public class Resolve : Assignment
    {
        internal static class Names
        {
            public const string Resolve = "Resolve";
            public const string ResolveType = "ResolveType";
            public const string ResolvePath = "ResolvePath";
            public const string ToText = "ToText";
        }

        #region Members

        /// <summary>
        /// ToText is kept in this field and in Properties; onPropertiesSet rebuilds it from them.
        /// </summary>
        protected MappingToText _toText;

        #endregion

        #region Instant Actions

        public string ResolvePath()
        {
            return Properties.String("ResolvePath");
        }

        public Resolve ResolvePath(string path)
        {
            Properties.String("ResolvePath", path);
            return this;
        }

        public ResolveType ResolveType()
        {
            // Falls back to Partition when nothing is stored. The enum is qualified with the
            // namespace because inside this class the name ResolveType refers to the method group.
            return Properties.EnumOrDefault<ResolveType>("ResolveType",
                                                         assignment.ResolveType.Partition);
        }

        public Resolve ResolveType(ResolveType type)
        {
            Properties.Enum<ResolveType>("ResolveType", type);
            return this;
        }

        public MappingToText ToText()
        {
            // Returns the cached field, not a fresh read of Properties, so it reflects the last
            // ToText call or the last onPropertiesSet.
            return _toText;
        }

        public Resolve ToText(MappingToText toText)
        {
            // Sets the field and the nested collection together so both views hold the same
            // mapping; a null argument passes null on to Properties.Properties.
            _toText = toText;
            Properties.Properties(Names.ToText, toText?.Properties);
            return this;
        }

        #endregion

        #region Constructor

        public Resolve() : base("Resolve") {}

        public Resolve(PropertyCollection properties) : base(properties) {}

        #endregion

        /// <summary>
        /// Runs the base step first and then rebuilds _toText from the nested ToText collection.
        /// When no such collection exists, the field keeps what it held before, which is null for a
        /// newly built instance.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            //This is the ToText
            PropertyCollection toText = Properties.Properties("ToText");
            if (toText != null)
            {
                _toText = new MappingToText(toText);
            }
        }
    }

    /// <summary>
    /// Carries only the inherited To and AppliesWhen keys.
    /// </summary>
    public class Empty : Assignment
    {
        internal static class Names
        {
            public const string Empty = "Empty";
        }

        public Empty() : base("Empty") {}

        public Empty(PropertyCollection properties) : base(properties) {}
    }

    /// <summary>
    /// Value goes through Properties.Date and DateOrDefault, while the DateTime class below uses
    /// Properties.DateTime and DateTimeOrDefault under the same key name Value.
    /// </summary>
    public class Date : Assignment
    {
        internal static class Names
        {
            public const string Date = "Date";
            public const string Value = "Value";
        }

        /// <summary>
        /// System.DateTime is spelled out because the DateTime class in this namespace would
        /// otherwise be picked.
        /// </summary>
        public System.DateTime? Value()
        {
            return Properties.DateOrDefault(Names.Value, null);
        }

        public Date Value(System.DateTime? value)
        {
            Properties.Date(Names.Value, value);
            return this;
        }

        public Date() : base(Names.Date) {}

        public Date(PropertyCollection properties) : base(properties) {}
    }

    public class DateTime : Assignment
    {
        internal static class Names
        {
            public const string DateTime = "DateTime";
            public const string Value = "Value";
        }

        public System.DateTime? Value()
        {
            return Properties.DateTimeOrDefault(Names.Value, null);
        }

        public DateTime Value(System.DateTime? value)
        {
            Properties.DateTime(Names.Value, value);
            return this;
        }

        public DateTime() : base(Names.DateTime) {}

        public DateTime(PropertyCollection properties) : base(properties) {}
    }

    /// <summary>
    /// This is an abstract assignment, can either be Boolean, Date, DateTime, Number, Text, Resolve 
    /// or Empty
    /// </summary>
    public abstract class Assignment : Propertied
    {
        /// <summary>
        /// Keys shared by every subclass; the methods below use literals equal to these constants.
        /// </summary>
        private static class Names
        {
            public const string To = "To";
            public const string AppliesWhen = "AppliesWhen";
        }

        #region Instant Actions

        public string To()
        {
            return Properties.String("To");
        }

        public Assignment To(string to)
        {
            Properties.String("To", to);
            return this;
        }

        public AppliesWhenType AppliesWhen()
        {
            // Falls back to Always when no AppliesWhen is stored.
            return Properties.EnumOrDefault<AppliesWhenType>("AppliesWhen", AppliesWhenType.Always);
        }

        public Assignment AppliesWhen(AppliesWhenType type)
        {
            Properties.Enum<AppliesWhenType>("AppliesWhen", type);
            return this;
        }

        #endregion

        #region Constructor

        public Assignment(string name) : base(name) {}

        public Assignment(PropertyCollection properties) : base(properties) {}

        #endregion

        /// <summary>
        /// Public entry that forwards the tokenizer to the overridable culturize; the base version
        /// does nothing and none of the classes here override it, so the call has no effect on
        /// them.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
        }

        protected virtual void culturize(Func<string, string> tokenizer) {}
    }

    public class AssignmentCollection : PropertiedCollection<Assignment>
    {
        public AssignmentCollection(string name) :
            base(name, createAssignment) {}

        public AssignmentCollection(PropertyCollection properties) :
            base(properties, createAssignment) {}

        /// <summary>
        /// Maps a child collection's PropertyName to its subclass. Number and Text are matched by
        /// literal strings, while the rest use each class's Names constant. Any other name, e.g.
        /// Decimal, throws a DefinitionException that carries that name.
        /// </summary>
        private static Assignment createAssignment(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case Boolean.Names.Boolean:
                    return new Boolean(properties);
                case CurrentDate.Names.CurrentDate:
                    return new CurrentDate(properties);
                case CurrentDateTime.Names.CurrentDateTime:
                    return new CurrentDateTime(properties);
                case Date.Names.Date:
                    return new Date(properties);
                case DateTime.Names.DateTime:
                    return new DateTime(properties);
                case Empty.Names.Empty:
                    return new Empty(properties);
                case "Number":
                    return new Number(properties);
                case "Text":
                    return new Text(properties);
                case Resolve.Names.Resolve:
                    return new Resolve(properties);
                case Integer.Names.Integer:
                    return new Integer(properties);
                default:
                    throw new DefinitionException(
                        string.Format("Unknown assignment {0}", properties.PropertyName));
            }
        }
    }

    /// <summary>
    /// Holds a 64-bit value under the element name Integer.
    /// </summary>
    public class Integer : Assignment
    {
        internal static class Names
        {
            public const string Integer = "Integer";
            public const string Value = "Value";
        }

        /// <summary>
        /// T Value
        /// </summary>
        /// <returns></returns>
        public long? Value()
        {
            // Reads through LongOrDefault with a null fallback, so an unset value is null and
            // values outside the int range still fit.
            return Properties.LongOrDefault(Names.Value, null);
        }

        /// <summary>
        /// T Value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Integer Value(long? value)
        {
            Properties.Long(Names.Value, value);
            return this;
        }
        #region Constructor
        public Integer() : base(Names.Integer) {}

        public Integer(PropertyCollection properties) : base(properties) {}
        #endregion
    }
}
