using System;
using System.Runtime.Serialization;

using alnevan.galnelio.ui;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Reply to a MenuRequest; CorrelationId defaults to Guid.Empty and Menu to null when not set.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MenuResult
    {
        private Guid _correlationId = Guid.Empty;

        [DataMember]
        public Guid CorrelationId
        {
            get
            {
                return _correlationId;
            }
            set
            {
                _correlationId = value;
            }
        }

        private long _entityActionEntityId = 0;
        /// <summary>
        /// This will hold the action entity id to be used for populating task propeties. This is  populated by server
        /// </summary>
        [DataMember]
        public long EntityActionEntityId
        {
            get { return _entityActionEntityId; }
            set { _entityActionEntityId = value; }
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
    }
}
