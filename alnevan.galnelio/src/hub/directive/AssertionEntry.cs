/*
 * Directive entry carrying a message and a path string, created under the property name
 * "Assertion". Like every EntryOf type, it also has an entity id and may hold child entries.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class AssertionEntry : EntryOf<AssertionEntry>
    {
        #region Constants
        private static class Names
        {
            public const string Assertion = "Assertion";
            public const string Message = "Message";
            public const string Path = "Path";
        }
        #endregion

        #region Properties
        public string Message()
        {
            return Properties.String(Names.Message);
        }

        public AssertionEntry Message(string message)
        {
            Properties.String(Names.Message, message);
            return this;
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public AssertionEntry Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
        #endregion

        #region ctors
        public AssertionEntry() : base(Names.Assertion)
        { }

        /// <summary>
        /// EntryCollection uses this constructor for children named "Assertion".
        /// </summary>
        public AssertionEntry(PropertyCollection properties) : base(properties)
        { }
        #endregion
    }
}
