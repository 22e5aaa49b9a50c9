/*
 * Control settings that hold a list of entity definition names and a Menu. The class is a data
 * contract subclass of ControlSettings, and the known types let a ControlSettings-typed member
 * deserialize as this class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [KnownType(typeof(ControlSettings))]
    [KnownType(typeof(MultiSelectSettings))]
    [DataContract]
    public class MultiSelectSettings : ControlSettings
    {
        public MultiSelectSettings()
        {
            this.EntityDefs = new List<string>();
        }
        /// <summary>
        /// settings.EntityDefs must be non-null, because List.AddRange throws ArgumentNullException
        /// on null. The Menu is rebuilt through Menu's copy constructor. Members inherited from
        /// ControlSettings are not copied.
        /// </summary>
        public MultiSelectSettings(MultiSelectSettings settings)
        {
            this.EntityDefs = new List<string>();
            this.EntityDefs.AddRange(settings.EntityDefs);
            this.Menu = new Menu(settings.Menu);
        }

        private Menu _menu = null;

        [DataMember]
        public Menu Menu
        {
            get
            {
                return _menu;
            }
            set
            {
                _menu = value;
            }
        }

        private List<string> _entityDefs = null;
        
        [DataMember]
        public List<string> EntityDefs
        {
            get
            {
                return _entityDefs;
            }
            set
            {
                _entityDefs = value;
            }
        }

    }
}
