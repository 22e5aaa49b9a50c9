/*
 * Describes one command: its group, name, label and action, a validation flag, optional
 * visible-when and enabled-when conditions, and an optional prompt. Scalar values go straight
 * through Properties, while the conditions and the prompt are wrapper objects over child property
 * collections. Setters create or refill those children, and onPropertiesSet rebuilds the wrappers
 * when a stored collection is loaded. Culturize rewrites the labels of the command and its prompt
 * through a supplied function.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class CommandInfo : Propertied
    {
        /// <summary>
        /// Each condition field wraps a child collection that holds at most one condition when it
        /// is set through this class; null means no child has been created or loaded yet.
        /// </summary>
        protected ConditionCollection _visibleWhen;
        protected ConditionCollection _enabledWhen;
        protected PromptInfo _promptInfo;

        public string GroupName()
        {
            return Properties.String(Names.GroupName);
        }

        public CommandInfo GroupName(string groupName)
        {
            Properties.String(Names.GroupName, groupName);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public CommandInfo Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public CommandInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Action()
        {
            return Properties.String(Names.Action);
        }

        public CommandInfo Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        public bool? DisableValidation()
        {
            return Properties.BoolOrDefault(Names.DisableValidation, null);
        }

        public CommandInfo DisableValidation(bool? disableValidation)
        {
            Properties.Bool(Names.DisableValidation, disableValidation);
            return this;
        }

        public Condition VisibleWhen()
        {
            ConditionCollection conditions = _visibleWhen;
            if (conditions == null)
            {
                return null;
            }
            // Only the first condition counts; an empty collection, such as the one left after
            // VisibleWhen(null), also returns null.
            return conditions.FirstOrDefault();
        }

        public CommandInfo VisibleWhen(Condition visibleWhen)
        {
            if (_visibleWhen == null)
            {
                // The first call adds a VisibleWhen child to Properties. Later calls reuse that
                // child and clear it, so a new condition replaces the old one instead of
                // accumulating.
                _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
            }
            else
            {
                _visibleWhen.Clear();
            }
            // Passing null leaves the collection empty, which the getter reports as null.
            if (visibleWhen != null)
            {
                _visibleWhen.Add(visibleWhen);
            }
            return this;
        }

        public Condition EnabledWhen()
        {
            ConditionCollection conditions = _enabledWhen;
            if (conditions == null)
            {
                return null;
            }
            return conditions.FirstOrDefault();
        }

        /// <summary>
        /// Follows the same replace-not-append rule as VisibleWhen, applied to the EnabledWhen
        /// child.
        /// </summary>
        public CommandInfo EnabledWhen(Condition enabledWhen)
        {
            if (_enabledWhen == null)
            {
                _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
            }
            else
            {
                _enabledWhen.Clear();
            }
            if (enabledWhen != null)
            {
                _enabledWhen.Add(enabledWhen);
            }
            return this;
        }

        public PromptInfo PromptInfo()
        {
            return _promptInfo;
        }

        public CommandInfo PromptInfo(PromptInfo promptInfo)
        {
            _promptInfo = promptInfo;
            // The prompt's own property collection is stored as the PromptInfo child so it is kept
            // with the command; for a null prompt, null is passed as the child value.
            Properties.Properties(Names.PromptInfo, promptInfo != null ? promptInfo.Properties : null);
            return this;
        }

        public CommandInfo() : base(Names.CommandInfo) { }

        public CommandInfo(string name) : base(name) { }

        public CommandInfo(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Both fields are cleared first so that wrappers from an earlier collection are not
            // kept when the new one has no condition children.
            _visibleWhen = null;
            _enabledWhen = null;
            PropertyCollection visibleWhen = Properties.Properties(Names.VisibleWhen);
            if (visibleWhen != null)
            {
                _visibleWhen = new ConditionCollection(visibleWhen);
            }
            PropertyCollection enabledWhen = Properties.Properties(Names.EnabledWhen);
            if (enabledWhen != null)
            {
                _enabledWhen = new ConditionCollection(enabledWhen);
            }
            PropertyCollection promptInfo = Properties.Properties(Names.PromptInfo);
            if (promptInfo != null)
            {
                // The prompt field is replaced only when a PromptInfo child exists; otherwise the
                // earlier value stays.
                _promptInfo = new PromptInfo(promptInfo);
            }
        }

        public void Culturize(Func<string, string> tokenizer)
        {
            // The tokenizer receives the current label, which may be null, and its result
            // overwrites that label; for example, "Save" mapped to X becomes X. The prompt's label
            // is rewritten the same way when a prompt is present.
            Label(tokenizer(Label()));
            if (this.PromptInfo() != null)
            {
                this.PromptInfo().Label(tokenizer(this.PromptInfo().Label()));
            }
        }

        private static class Names
        {
            public const string GroupName = "GroupName";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string CommandInfo = "CommandInfo";
            public const string Action = "Action";
            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
            public const string DisableValidation = "DisableValidation";
            public const string PromptInfo = "PromptInfo";
        }
    }
}
