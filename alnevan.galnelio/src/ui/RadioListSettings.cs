/*
 * Control settings for a radio list: a list of ListItemOption entries and an Orientation.
 * ListItemOption is registered as a known type so the data contract serializer accepts it inside
 * Options.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using alnevan.galnelio.condition;
using alnevan.galnelio.permission;
using alnevan.galnelio.ui.action;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [KnownType(typeof(ControlSettings))]
    [KnownType(typeof(RadioListSettings))]
    [KnownType(typeof(ListItemOption))]
    [DataContract]
    public class RadioListSettings : ControlSettings
    {
        public RadioListSettings()
        {
            this.Options = new List<ListItemOption>();
        }

        /// <summary>
        /// radioSettings.Options must be non-null, because it is enumerated without a check. Each
        /// option is rebuilt through ListItemOption's copy constructor in source order. Inherited
        /// ControlSettings members are not copied.
        /// </summary>
        public RadioListSettings(RadioListSettings radioSettings)
        {
            this.Options = new List<ListItemOption>();
            foreach (ListItemOption opt in radioSettings.Options)
            {
                ListItemOption option = new ListItemOption(opt);
                this.Options.Add(option); 
            }
            this.Orientation = radioSettings.Orientation;
        }

        private List<ListItemOption> _options = null ;

        [DataMember]
        public List<ListItemOption> Options
		{
            get
			{
                return _options;
			}
            set
			{
                _options = value;
			}
		}

        private Orientation _orientation;

        [DataMember]
        public Orientation Orientation
		{
            get
			{
                return _orientation;
			}
            set
			{
                _orientation = value;
			}
		}
    }
}
