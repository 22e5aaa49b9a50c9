/*
 * Describes a panel of controls with a title, a name, an actions reference and three BooleanType
 * switches for new, delete and delete confirmation. All of these are data members. The Controls
 * list is not a data member and is carried only by the copy constructor, which rebuilds each
 * control.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [DataContract]
    public class Panel
    {
        /// <summary>
        /// ShowDeleteConfirmation starts at BooleanType.True, while ShowNew and ShowDelete stay at
        /// the enum's default value.
        /// </summary>
        public Panel()
        {
            Controls = new List<Control>();
            ShowDeleteConfirmation = BooleanType.True;
        }

        /// <summary>
        /// Each Control is rebuilt through Control's copy constructor in source order, and a null
        /// source list gives an empty list.
        /// </summary>
        public Panel(Panel panel)
        {
            ShowNew = panel.ShowNew;
            ShowDelete = panel.ShowDelete;
            ShowDeleteConfirmation = panel.ShowDeleteConfirmation;
            ActionsRef = panel.ActionsRef;
            Name = panel.Name;
            Title = panel.Title;
            Controls = new List<Control>();
            if (panel.Controls != null)
            {
                foreach (Control c in panel.Controls)
                {
                    Controls.Add(new Control(c));
                }
            }
        }

        /// <summary>
        /// Controls is not a data member, and the data contract serializer does not run
        /// constructors. A Panel that arrives that way therefore has Controls null, which the copy
        /// constructor tolerates.
        /// </summary>
        private List<Control> _controls = null;

        // Not a data member: Control has no data contract and its BehaviorCollection cannot be
        // serialized by the data contract serializer.
        public List<Control> Controls
        {
            get
            {
                return _controls;
            }
            set
            {
                _controls = value;
            }
        }

        private BooleanType _showNew;

        [DataMember]
        public BooleanType ShowNew
        {
            get
            {
                return _showNew;
            }
            set
            {
                _showNew = value;
            }
        }

        private BooleanType _showDelete;

        [DataMember]
        public BooleanType ShowDelete
        {
            get
            {
                return _showDelete;
            }
            set
            {
                _showDelete = value;
            }
        }

        private BooleanType _showDeleteConfirmation;

        [DataMember]
        public BooleanType ShowDeleteConfirmation
        {
            get
            {
                return _showDeleteConfirmation;
            }
            set
            {
                _showDeleteConfirmation = value;
            }
        }

        private string _actionsRef = null;

        [DataMember]
        public string ActionsRef
        {
            get
            {
                return _actionsRef;
            }
            set
            {
                _actionsRef = value;
            }
        }

        private string _name = null;

        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        private string _title = null;

        [DataMember]
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
    }
}
