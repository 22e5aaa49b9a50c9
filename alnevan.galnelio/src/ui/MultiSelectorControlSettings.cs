/*
 * Control settings carrying a single EnableSelectAll flag, false by default, as a data contract
 * subclass of ControlSettings.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [KnownType(typeof(ControlSettings))]
    [KnownType(typeof(MultiSelectorControlSettings))]
    [DataContract]
    public class MultiSelectorControlSettings : ControlSettings
    {
        public MultiSelectorControlSettings()
        {
        }

        /// <summary>
        /// Copies only EnableSelectAll; inherited ControlSettings members keep the values set by
        /// the base parameterless constructor.
        /// </summary>
        public MultiSelectorControlSettings(MultiSelectorControlSettings multiSelectorControlSettings)
        {
            this.EnableSelectAll = multiSelectorControlSettings.EnableSelectAll;
        }

        private bool _enableSelectAll = false;

        [DataMember]
        public bool EnableSelectAll
		{
            get
			{
                return _enableSelectAll;
			}
            set
			{
                _enableSelectAll = value;
			}
		}
    }
}
