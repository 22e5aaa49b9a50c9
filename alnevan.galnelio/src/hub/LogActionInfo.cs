/*
 * Describes one action offered on a log as a property bag: a name, a label, a multi-select flag,
 * an optional enabling condition and an optional LogAction. The condition and the action are
 * stored in sub-collections, of which only the first item is read, and are also cached as objects.
 * onPropertiesSet rebuilds these caches from loaded properties, and the setters update the cache
 * and the properties together.
 */
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.logaction;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class LogActionInfo : Propertied
    {
        private static class Names
        {
            public const string LogActionInfo = "LogActionInfo";

            public const string EnabledWhen = "EnabledWhen";

            public const string Label = "Label";

            public const string LogAction = "LogAction";

            public const string MultiSelect = "MultiSelect";

            public const string Name = "Name";
        }

        protected ConditionCollection _enabledWhen;

        protected LogAction _logAction;

        /// <summary>
        /// Returns the first stored condition, or null when there is none.
        /// </summary>
        public Condition EnabledWhen()
        {
            var enabledWhen = _enabledWhen;
            return enabledWhen == null ? null : enabledWhen.FirstOrDefault();
        }

        /// <summary>
        /// Clears any existing condition first, so at most one is kept. Passing null leaves the
        /// EnabledWhen sub-collection in place but empty, and the getter then returns null.
        /// </summary>
        public LogActionInfo EnabledWhen(Condition enabledWhen)
        {
            if (_enabledWhen != null)
            {
                _enabledWhen.Clear();
            }
            if (enabledWhen != null)
            {
                if (_enabledWhen == null)
                {
                    _enabledWhen = new ConditionCollection(Properties.New("EnabledWhen"));
                }
                _enabledWhen.Add(enabledWhen);
            }
            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public LogActionInfo Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        public LogAction LogAction()
        {
            return _logAction;
        }

        /// <summary>
        /// A non-null action is written into a "LogAction" sub-collection created through
        /// Properties.New. Passing null sets the stored value to null, and the cached field becomes
        /// null as well.
        /// </summary>
        public LogActionInfo LogAction(LogAction logAction)
        {
            _logAction = logAction;
            if (logAction != null)
            {
                var logActions = new LogActionCollection(Properties.New("LogAction"));
                logActions.Add(logAction);
            }
            else
            {
                Properties.Properties("LogAction", null);
            }
            return this;
        }

        /// <summary>
        /// False when unset.
        /// </summary>
        public bool MultiSelect()
        {
            return Properties.BoolOrDefault("MultiSelect", false).Value;
        }

        public LogActionInfo MultiSelect(bool multiSelect)
        {
            Properties.Bool("MultiSelect", multiSelect);
            return this;
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public LogActionInfo Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public LogActionInfo()
            : base("LogActionInfo")
        {
        }

        public LogActionInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// The condition cache is reset before reading, so properties without EnabledWhen do not
        /// keep a condition from earlier data.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _enabledWhen = null;
            var enabledWhen = Properties.Properties("EnabledWhen");
            if (enabledWhen != null)
            {
                _enabledWhen = new ConditionCollection(enabledWhen);
            }
            var logAction = Properties.Properties("LogAction");
            if (logAction != null)
            {
                // Only the first action in the stored collection is used.
                _logAction = new LogActionCollection(logAction).FirstOrDefault();
            }
        }
    }
}
