/*
 * Holds the actions a step panel runs on cancel and on done; the copy constructor gives each
 * action the source has its own Action copy and leaves a missing one null.
 */
using alnevan.galnelio.ui.action;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of a step panel: the actions run on cancel and on done.
    /// </summary>
    public class StepPanelSettings : ControlSettings
    {
        public StepPanelSettings()
            : base()
        {
        }

        /// <summary>
        /// Uses the parameterless base constructor, so ControlSettings state is not copied from the
        /// source.
        /// </summary>
        public StepPanelSettings(StepPanelSettings stepPanelSettings)
            : base()
        {
            if (stepPanelSettings.CancelAction != null)
            {
                this.CancelAction = new Action(stepPanelSettings.CancelAction);
            }

            if (stepPanelSettings.DoneAction != null)
            {
                this.DoneAction = new Action(stepPanelSettings.DoneAction);
            }
        }

        public Action CancelAction { get; set; }

        public Action DoneAction { get; set; }
    }
}
