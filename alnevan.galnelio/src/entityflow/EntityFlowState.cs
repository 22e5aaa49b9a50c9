/*
 * Holds the mutable state of one entity flow run: the flow instance and status, document label,
 * source and target ids, the target entity or entities, hub flow state, and error and status
 * message lists. The copy constructor copies the error messages and the target entity, starts the
 * status messages empty, and gives TargetEntities a new list. The other members are assigned as
 * they stand.
 */
using System.Collections.Generic;

using alnevan.galnelio.entity;
using alnevan.galnelio.hub;
using alnevan.galnelio.message;

namespace alnevan.galnelio.entityflow
{
    public class EntityFlowState
    {
        /// <summary>
        /// The setters allow null here, although both constructors start the lists as new lists.
        /// </summary>
        List<string> _errorMessages;
        List<NotificationMessage> _statusMessages;
        #region Entity Flow State
        private EntityFlowInstance _entityFlowInstance;
        private EntityFlowStatus _entityFlowStatus;
        private string _documentLabel;
        /// <summary>
        /// Plain longs that default to 0; nothing in this type checks them.
        /// </summary>
        private long _sourceEntityId;
        private long _targetEntityId;
        private Entity _targetEntity;
        private IList<Entity> _targetEntities;
        private HubFlowState _hubFlowState;
        #endregion

        public List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }

        public List<NotificationMessage> StatusMessages
        {
            get { return _statusMessages; }
            set { _statusMessages = value; }
        }

        public EntityFlowInstance EntityFlowInstance
        {
            get { return _entityFlowInstance; }
            set { _entityFlowInstance = value; }
        }

        public EntityFlowStatus EntityFlowStatus
        {
            get { return _entityFlowStatus; }
            set { _entityFlowStatus = value; }
        }

        public string DocumentLabel
        {
            get { return _documentLabel; }
            set { _documentLabel = value; }
        }

        public long SourceEntityId
        {
            get { return _sourceEntityId; }
            set { _sourceEntityId = value; }
        }

        public long TargetEntityId
        {
            get { return _targetEntityId; }
            set { _targetEntityId = value; }
        }

        public Entity TargetEntity
        {
            get { return _targetEntity; }
            set { _targetEntity = value; }
        }

        public IList<Entity> TargetEntities
        {
            get { return _targetEntities; }
            set { _targetEntities = value; }
        }

        public HubFlowState HubFlowState
        {
            get { return _hubFlowState; }
            set { _hubFlowState = value; }
        }

        /// <summary>
        /// ErrorMessages and StatusMessages start empty.
        /// </summary>
        public EntityFlowState()
        {
            this.ErrorMessages = new List<string>();
            this.StatusMessages = new List<NotificationMessage>();
        }

        public EntityFlowState(EntityFlowState state)
        {
            // New list holding the same strings, so later additions to either state stay separate;
            // a null ErrorMessages on the source throws.
            this.ErrorMessages = new List<string>(state.ErrorMessages);
            // Status messages are not carried over; the copy always starts with an empty list.
            this.StatusMessages = new List<NotificationMessage>();

            // Instance, status, label and ids are assigned as they stand, not copied through a
            // constructor.
            this.EntityFlowInstance = state.EntityFlowInstance;
            this.EntityFlowStatus = state.EntityFlowStatus;
            this.DocumentLabel = state.DocumentLabel;
            this.SourceEntityId = state.SourceEntityId;
            this.TargetEntityId = state.TargetEntityId;
            // A null TargetEntity on the source depends on the Entity copy constructor;
            // a null TargetEntities stays null.
            this.TargetEntity = new Entity(state.TargetEntity, true);
            // New list holding the same entries; adding or removing in one list leaves the other
            // alone, but unlike TargetEntity the entries are not copied through the Entity
            // constructor.
            this.TargetEntities = state.TargetEntities == null ? null : new List<Entity>(state.TargetEntities);
            // HubFlowState is assigned as it stands, like the instance above.
            this.HubFlowState = state.HubFlowState;
        }
    }
}
