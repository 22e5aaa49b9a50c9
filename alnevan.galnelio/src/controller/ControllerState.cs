using System.Collections.Generic;

namespace alnevan.galnelio.controller
{
    /// <summary>
    /// This class allows for an arbitrary number of fields (and types) to be associated with a controller
    /// </summary>
    public class ControllerState
    {
        /// <summary>
        /// Holds the values for various fields, we need this in order to hold an arbitrary
        /// number of items
        /// </summary>
        public IDictionary<string, object> State { get; protected set; }

        /// <summary>
        /// Constructs the passed in Controller's State
        /// </summary>
        public ControllerState()
        {
            // State is never null after either constructor runs. Its setter is protected, so only
            // subclasses can replace the dictionary.
            State = new Dictionary<string, object>();
        }

        /// <summary>
        /// Constructs the passed in Controller's State
        /// It will accept up to nine values, copying them in order into values starting with number 1
        /// </summary>
        public ControllerState(params object[] values)
            : this()
        {
            // Only the first nine values are stored, and any beyond the ninth are dropped. Passing
            // null as the array itself throws on values.Length.
            for (int i = 0; i < values.Length && i < 9; i++)
            {
                // This is a total hack for optimization, we should never have more than say 4 fields/levels of context
                // so optimize for common path, and use a string catenation for others.
                switch (i)
                {
                    // The mapping is by position. For example, new ControllerState("a", 5) leaves
                    // State holding ValueOne = "a" and ValueTwo = 5, with no other keys.
                    case 0: ValueOne = values[i]; break;
                    case 1: ValueTwo = values[i]; break;
                    case 2: ValueThree = values[i]; break;
                    case 3: ValueFour = values[i]; break;
                    case 4: ValueFive = values[i]; break;
                    case 5: ValueSix = values[i]; break;
                    case 6: ValueSeven = values[i]; break;
                    case 7: ValueEight = values[i]; break;
                    case 8: ValueNine = values[i]; break;
                    default:
                        var key = string.Format("Value{0}", i + 1);
                        State[key] = values[i];
                        break;
                }
            }
        }

        /// <summary>
        /// Convenience method to set the value of the first state parameter field.
        /// </summary>
        public object ValueOne
        {
            // A missing key and a stored null both read back as null. Check State.ContainsKey to
            // tell them apart.
            get { return State.ContainsKey(Keys.ValueOne) ? State[Keys.ValueOne] : null; }
            // This adds the key if it is absent and overwrites it otherwise, so it never throws
            // for a duplicate key.
            set { State[Keys.ValueOne] = value; }
        }

        /// <summary>
        /// Convenience method to set the value of the second context field.
        /// </summary>
        public object ValueTwo
        {
            get { return State.ContainsKey(Keys.ValueTwo) ? State[Keys.ValueTwo] : null; }
            set { State[Keys.ValueTwo] = value; }
        }

        /// <summary>
        /// Convenience method to set the value of the third context field.
        /// </summary>
        public object ValueThree
        {
            get { return State.ContainsKey(Keys.ValueThree) ? State[Keys.ValueThree] : null; }
            set { State[Keys.ValueThree] = value; }
        }

        /// <summary>
        /// Convenience method to set the value of the fourth context field.
        /// </summary>
        public object ValueFour
        {
            get { return State.ContainsKey(Keys.ValueFour) ? State[Keys.ValueFour] : null; }
            set { State[Keys.ValueFour] = value; }
        }

        /// <summary>
        /// Convenience method to set the value of the fifth context field.
        /// </summary>
        public object ValueFive
        {
            get { return State.ContainsKey(Keys.ValueFive) ? State[Keys.ValueFive] : null; }
            set { State[Keys.ValueFive] = value; }
        }

        /// <summary>
        /// Convenience method to set the value of the sixth context field.
        /// </summary>
        public object ValueSix
        {
            get { return State.ContainsKey(Keys.ValueSix) ? State[Keys.ValueSix] : null; }
            set { State[Keys.ValueSix] = value; }
        }

        /// <summary>
        /// Convenience method to set the value of the seventh context field.
        /// </summary>
        public object ValueSeven
        {
            get { return State.ContainsKey(Keys.ValueSeven) ? State[Keys.ValueSeven] : null; }
            set { State[Keys.ValueSeven] = value; }
        }

        /// <summary>
        /// Convenience method to set the value of the eighth context field.
        /// </summary>
        public object ValueEight
        {
            get { return State.ContainsKey(Keys.ValueEight) ? State[Keys.ValueEight] : null; }
            set { State[Keys.ValueEight] = value; }

        }

        /// <summary>
        /// Convenience method to set the value of the nineth context field.
        /// </summary>
        public object ValueNine
        {
            get { return State.ContainsKey(Keys.ValueNine) ? State[Keys.ValueNine] : null; }
            set { State[Keys.ValueNine] = value; }
        }
            
        /// <summary>
        /// Various constants for ControllerState
        /// </summary>
        public static class Keys
        {
            /// <summary>
            /// Value one.
            /// </summary>
            public const string ValueOne = "ValueOne";

            /// <summary>
            /// Value two.
            /// </summary>
            public const string ValueTwo = "ValueTwo";
            
            /// <summary>
            /// Value Three.
            /// </summary>
            public const string ValueThree = "ValueThree";

            /// <summary>
            /// Value four.
            /// </summary>
            public const string ValueFour = "ValueFour";

            /// <summary>
            /// Value five.
            /// </summary>
            public const string ValueFive = "ValueFive";

            /// <summary>
            /// Value six.
            /// </summary>
            public const string ValueSix = "ValueSix";

            /// <summary>
            /// Value seven.
            /// </summary>
            public const string ValueSeven = "ValueSeven";

            /// <summary>
            /// Value eight.
            /// </summary>
            public const string ValueEight = "ValueEight";

            /// <summary>
            /// Value nine.
            /// </summary>
            public const string ValueNine = "ValueNine";
        }
    }
}
