/*
 * Holds the settings of one step panel step: four BooleanType flags for previous, cancel, done and
 * next, and the menu items shown on the step. The copy constructor gives the copy its own list,
 * with each MenuItem copied through MenuItem's copy constructor.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of one step of a step panel: which moves are allowed and the navigation menu
    /// items shown on it.
    /// </summary>
    public class StepPanelItemSettings : ControlSettings
    {
        public StepPanelItemSettings()
            : base()
        {
            this.NavigationMenuItems = new List<MenuItem>();
        }

        /// <summary>
        /// Calls the parameterless base constructor, so nothing held in ControlSettings is taken
        /// from the source; only the members below are copied.
        /// </summary>
        public StepPanelItemSettings(StepPanelItemSettings stepPanelItemSettings)
            : base()
        {
            this.AllowPrevious = stepPanelItemSettings.AllowPrevious;
            this.AllowCancel = stepPanelItemSettings.AllowCancel;
            this.AllowDone = stepPanelItemSettings.AllowDone;
            this.AllowNext = stepPanelItemSettings.AllowNext;
            this.NavigationMenuItems = new List<MenuItem>();
            // A null source list gives an empty one, so NavigationMenuItems is non-null after
            // either constructor.
            if (stepPanelItemSettings.NavigationMenuItems != null)
            {
                foreach (MenuItem menuItem in stepPanelItemSettings.NavigationMenuItems)
                {
                    this.NavigationMenuItems.Add(new MenuItem(menuItem));
                }
            }
        }

        public BooleanType AllowPrevious { get; set; }

        public BooleanType AllowCancel { get; set; }

        public BooleanType AllowDone { get; set; }

        public BooleanType AllowNext { get; set; }

        public List<MenuItem> NavigationMenuItems { get; set; }
    }
}
