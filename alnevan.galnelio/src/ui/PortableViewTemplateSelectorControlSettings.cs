/*
 * Control settings for a portable view template selector, as a data contract subclass of
 * ControlSettings. It holds an app name, a portable view name and label, and flags for showing the
 * label, read-only mode and HideForSingleTemplate. Every member is a plain get/set over its field.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [KnownType(typeof(ControlSettings))]
    [KnownType(typeof(PortableViewTemplateSelectorControlSettings))]
    [DataContract]
    public class PortableViewTemplateSelectorControlSettings : ControlSettings
    {
        private string _appName = null;

        [DataMember]
        public string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        private string _portableViewName = null;

        [DataMember]
        public string PortableViewName
        {
            get
            {
                return _portableViewName;
            }
            set
            {
                _portableViewName = value;
            }
        }

        private string _portableViewLabel = null;

        [DataMember]
        public string PortableViewLabel
        {
            get
            {
                return _portableViewLabel;
            }
            set
            {
                _portableViewLabel = value;
            }
        }

        private bool _showLabel = false;

        [DataMember]
        public bool ShowLabel
        {
            get
            {
                return _showLabel;
            }
            set
            {
                _showLabel = value;
            }
        }

        private bool _readOnly = false;

        [DataMember]
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
            }
        }

        /// <summary>
        /// When set, the label and product image are displayed instead of the list
        /// </summary>
        private bool _hideForSingleTemplate;

        [DataMember]
        public bool HideForSingleTemplate
        {
            get { return _hideForSingleTemplate; }
            set { _hideForSingleTemplate = value; }
        }

        /// <summary>
        /// Leaves every member at its field default: the three strings null, and ShowLabel,
        /// ReadOnly and HideForSingleTemplate false.
        /// </summary>
        public PortableViewTemplateSelectorControlSettings()
        {

        }
        /// <summary>
        /// Copies all six members. They are strings and bools, so later changes to either object do
        /// not show in the other. Inherited ControlSettings members are not copied.
        /// </summary>
        public PortableViewTemplateSelectorControlSettings(PortableViewTemplateSelectorControlSettings settings)
        {
            this.AppName = settings.AppName;
            this.PortableViewName = settings.PortableViewName;
            this.PortableViewLabel = settings.PortableViewLabel;
            this.ShowLabel = settings.ShowLabel;
            this.ReadOnly = settings.ReadOnly;
            this.HideForSingleTemplate = settings.HideForSingleTemplate;
        }
    }
}
