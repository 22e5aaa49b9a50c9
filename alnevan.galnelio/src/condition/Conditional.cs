/*
 * Holds one node of a condition tree: its type, target, operator, value or parameter, date and
 * comparison settings, data type, optional host and platform script settings, and a list of child
 * conditions. The default constructor gives every node an empty child list and the Default
 * comparison type. The copy constructor clones a whole tree, child by child and script by script,
 * so the copy shares no nested Conditional or ScriptSettings with its source.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.script;

namespace alnevan.galnelio.condition
{

    public class Conditional
    {
        private alnevan.galnelio.condition.ConditionalType _type;
        private alnevan.galnelio.condition.ComparisonType _comparisonType;
        private alnevan.galnelio.condition.DateType _dateType;
        private alnevan.galnelio.condition.DateOffsetType _dateOffsetType;
        private string _target;
        private alnevan.galnelio.condition.OperatorType _operator;
        private string _value;
        private string _parameter;
        /// <summary>
        /// Child conditions; the default constructor creates this list empty, so callers can Add
        /// without a null check unless the setter has replaced it with null.
        /// </summary>
        private System.Collections.Generic.List<Conditional> _conditionals;
        private string _name;
        private alnevan.galnelio.entity.EntityAttributeDataType _dataType;

        private ScriptSettings _hostScript;
        private ScriptSettings _platformScript;

        public ConditionalType Type { get {return _type;} set {_type = value;}}
        public ComparisonType ComparisonType { get { return _comparisonType; } set { _comparisonType = value; } }
        public DateType DateType { get { return _dateType; } set { _dateType = value; } }
        public DateOffsetType DateOffsetType { get { return _dateOffsetType; } set { _dateOffsetType = value; } }
        public string Target {get {return _target;} set {_target = value;}}
        public OperatorType Operator {get {return _operator;} set {_operator = value;}}
        /// <summary>
        /// Falls back to Parameter when the stored value is null or empty; for example, an empty
        /// _value with Parameter "p" reads as "p".
        /// </summary>
        public string Value { get { return !string.IsNullOrEmpty(_value) ? _value : Parameter; } set { _value = value; } }
        public string Parameter {get {return _parameter;} set {_parameter = value;}}
        public List<Conditional> Conditionals {get {return _conditionals;} set {_conditionals = value;}}
        public string Name { get { return _name; } set { _name = value; } }
        public EntityAttributeDataType DataType { get { return _dataType; } set { _dataType = value; } }

        public ScriptSettings HostScript { get { return _hostScript; } set { _hostScript = value; } }
        public ScriptSettings PlatformScript { get { return _platformScript; } set { _platformScript = value; } }

        public Conditional() 
        {
            this.Conditionals = new List<Conditional>();
            this.ComparisonType = ComparisonType.Default;
        }

        /// <summary>
        /// Chaining to this() creates the empty child list before the loop adds to it, and sets a
        /// ComparisonType that is then overwritten from the source.
        /// </summary>
        public Conditional(Conditional conditional) : this()
        {
            this.Type = conditional.Type;
            this.Target = conditional.Target;
            this.Operator = conditional.Operator;
            this.Parameter = conditional.Parameter;
            // Reads through the Value getter, so when the source's own value is null or empty, the
            // copy stores the source's Parameter as its value.
            this.Value = conditional.Value;
            foreach (var child in conditional.Conditionals)
            {
                // Recursing through the copy constructor clones each child's whole subtree.
                this.Conditionals.Add(new Conditional(child));
            }
            this.Name = conditional.Name;
            this.ComparisonType = conditional.ComparisonType;
            this.DataType = conditional.DataType;
            this.DateType = conditional.DateType;
            this.DateOffsetType = conditional.DateOffsetType;
            // A null script stays null in the copy; a present one is cloned through the
            // ScriptSettings copy constructor.
            if (conditional.HostScript != null)
            {
                this.HostScript = new ScriptSettings(conditional.HostScript);
            }
            if (conditional.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(conditional.PlatformScript);
            }
        }
    }
}
