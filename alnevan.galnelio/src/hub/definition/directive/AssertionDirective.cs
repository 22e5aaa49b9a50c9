/*
 * Defines single checks, each with a message, a path and at most one condition, and a directive
 * that keeps an ordered list of them. Both classes store scalars under fixed keys in their
 * property collections. The condition and the assert list go in child collections created on first
 * use. When a stored collection is loaded, onPropertiesSet wraps any existing Condition or Asserts
 * child, so getters see the saved data.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.hub.definition.directive

{
    public class Assert : Propertied
    {
        /// <summary>
        /// Wraps the Condition child. It is null until a condition is set or one is found in loaded
        /// properties.
        /// </summary>
        protected ConditionCollection _condition;

        public String Message()
        {
            return Properties.String(Names.Message);
        }

        public Assert Message(String message)
        {
            Properties.String(Names.Message, message);
            return this;
        }

        public String Path()
        {
            return Properties.String(Names.Path);
        }

        public Assert Path(String path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Returns the first condition in the child collection, or null when none was ever set or
        /// the collection is empty.
        /// </summary>
        public Condition Condition()
        {
            var conditions = _condition;
            return conditions == null ? null : conditions.FirstOrDefault();
        }

        /// <summary>
        /// Replaces rather than appends, because the existing collection is cleared first. Passing
        /// null therefore leaves an empty Condition child, which Condition() then reports as null.
        /// </summary>
        public Assert Condition(Condition condition)
        {
            // Ensure all condition... added to an Assert are stored into a single Condition PropertyCollection
            if (_condition == null)
            {
                _condition = new ConditionCollection(Properties.New(Names.Condition));
            }
            else
            {
                _condition.Clear();
            }

            if (condition != null)
            {
                _condition.Add(condition);
            }

            return this;
        }

        public Assert()
        :
            base(Names.Assert)
        {}

        public Assert(PropertyCollection propertyCollection)
        :
            base(propertyCollection)
        {}

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var condition = Properties.Properties(Names.Condition);

            if (condition != null)
            {
                _condition = new ConditionCollection(condition);
            }
        }

        static class Names
        {
            public const string Assert = "Assert";
            public const string Condition = "Condition";
            public const string Message = "Message";
            public const string Path = "Path";
        }
    }

    /// <summary>
    /// Directive holding an ordered list of Assert entries under the Asserts key, and taking part
    /// in building through IBuild.
    /// </summary>
    public class AssertionDirective : Directive, IBuild
    {
        private AssertCollection _asserts;

        public IOrdered<Assert> Asserts()
        {
            return _asserts ?? OrderedHelper<Assert>.Empty;
        }

        /// <summary>
        /// Adds the assert to the end of the list, creating the Asserts child on first use.
        /// </summary>
        public AssertionDirective Assert(Assert assert)
        {
            createAsserts();
            _asserts.Add(assert);
            return this;
        }
        
        void createAsserts()
        {
            if (_asserts == null)
            {
                _asserts = new AssertCollection(Properties.New(Names.Asserts));
            }
        }

        public AssertionDirective RemoveAssert(Assert assert)
        {
            _asserts.Remove(assert);
            return this;
        }

        public AssertionDirective()
        :
            base(Names.Assertion) 
        {}

        public AssertionDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        /// <summary>
        /// Rebinds to a stored Asserts child after the base class has restored the directive's own
        /// condition.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var asserts = Properties.Properties(Names.Asserts);
            
            if (asserts != null)
            {
                _asserts = new AssertCollection(asserts);
            }
        }
        
        /// <summary>
        /// Ensures an Asserts child exists before building, even if it stays empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createAsserts();
        }

        static class Names
        {
            public const string Assertion = "Assertion";
            public const string Asserts = "Asserts";
        }
    }
}
