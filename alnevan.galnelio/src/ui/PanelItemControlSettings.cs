/*
 * Control settings holding a list of selected Control objects as a data member of a
 * ControlSettings subclass, with both constructors starting from a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [KnownType(typeof(ControlSettings))]
    [KnownType(typeof(PanelItemControlSettings))]
    [DataContract]
    public class PanelItemControlSettings : ControlSettings
    {
        public PanelItemControlSettings()
        {
            this.SelectedControls = new List<Control>();
        }

        /// <summary>
        /// Each selected Control is rebuilt through Control's copy constructor. A null source list
        /// gives an empty list, and inherited ControlSettings members are not copied.
        /// </summary>
        public PanelItemControlSettings(PanelItemControlSettings PanelItemControlSettings)
        {
            this.SelectedControls = new List<Control>();
            if (PanelItemControlSettings.SelectedControls != null)
            {
                foreach (Control c in PanelItemControlSettings.SelectedControls)
                {
                    SelectedControls.Add(new Control(c)); 
                }
            }
        }

        private List<Control> _selectedControls = null;

        [DataMember]
        public List<Control> SelectedControls
		{
            get
			{
                return _selectedControls;
			}
            set
			{
                _selectedControls = value;
			}
		}
    }
}
