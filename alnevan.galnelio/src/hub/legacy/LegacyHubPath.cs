/*
 * Parses and prints backslash-separated paths made of a workflow, a step and any number of tasks.
 * The file also defines a legacy event base and a context object that bundles an event, an entity,
 * a path and selected item ids. Parse is the only way to build a path, because the constructor is
 * private. It returns null for empty input and supplies a default step when only a workflow is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace alnevan.galnelio.hub.legacy
{
    #region LegacyHubPath

    public class LegacyHubPath
    {
        public const string HUBPATH = "HubPath";

        #region Properties

        public string WorkflowName { get; protected set; }

        public string StepName { get; protected set; }

        public IEnumerable<string> TaskNames { get { return _taskNames; } }

        #endregion Properties

        public static LegacyHubPath Parse( string path )
        {
            if (!string.IsNullOrEmpty( path ))
            {
                // All spaces are stripped before splitting, so 'Orders \ Review' parses to Orders
                // and Review, and ToString never restores the spaces.
                string[] split = path.Replace( " ", string.Empty ).Split( new char[] { '\\' } );

                LegacyHubPath result = new LegacyHubPath();

                // Example: 'Orders\Review\Approve\Sign' gives workflow Orders, step Review, and
                // tasks Approve and Sign. Empty segments are kept, so 'Orders\' gives an empty
                // step name.
                if (split.Length > 1)
                {
                    result.WorkflowName = split[0];
                    result.StepName = split[1];

                    if (split.Length > 2)
                    {
                        // This replaces the list from the field initializer. With exactly two
                        // segments that initial empty list stays in place.
                        result._taskNames = new List<string>();

                        for (int i = 2; i < split.Length; i++)
                        {
                            result._taskNames.Add( split[i] );
                        }
                    }
                }
                else
                {
                    result.WorkflowName = split[0];
                    // A lone segment such as 'Orders' gets the step Start.
                    result.StepName = "Start";
                }

                return result;
            }

            // Null or empty input gives null, not an empty path.
            return null;
        }

        #region Fields

        private List<string> _taskNames = new List<string>();

        #endregion Fields

        #region Constructors

        private LegacyHubPath()
        {
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Writes workflow and step joined by a backslash, then appends each task after another
            // backslash. For a parsed path, this reproduces the input without its spaces.
            StringBuilder sb = new StringBuilder( string.Format( "{0}\\{1}", WorkflowName, StepName ) );

            foreach (string task in _taskNames)
            {
                sb.AppendFormat( "\\{0}", task );
            }

            return sb.ToString();
        }

        #endregion Methods
    }

    #endregion LegacyHubPath

    #region LegacyHubEvent

    public abstract class LegacyHubEvent
    {
        /// <summary>
        /// A getter-only auto-property with no initializer, so it is null unless a subclass
        /// overrides it.
        /// </summary>
        public virtual string EventName { get; }
    }

    #endregion LegacyHubEvent

    #region LegacyHubEventContext

    public class LegacyHubEventContext : alnevan.galnelio.threading.ThreadContext<LegacyHubEventContext>
    {
        #region Properties

        public LegacyHubEvent Event { get; protected set; }

        public alnevan.galnelio.entity.Entity EntityData { get; protected set; }

        public string Path { get; protected set; }

        public List<long> SelectedItems { get; protected set; }

        #endregion Properties

        /// <summary>
        /// Stores the arguments by reference. Later changes the caller makes to the selected items
        /// list are seen through SelectedItems.
        /// </summary>
        public LegacyHubEventContext( LegacyHubEvent hubEvent, alnevan.galnelio.entity.Entity entityData, string path, List<long> selectedItems )
        {
            Event = hubEvent;
            EntityData = entityData;
            Path = path;
            SelectedItems = selectedItems;
        }
    }

    #endregion LegacyHubEventContext
}
