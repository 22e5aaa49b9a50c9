using System.Xml.Serialization;

using alnevan.galnelio.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.app;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// One run of a flow toward a target application, with the keys, references and
    /// source-to-target map it produced.
    /// </summary>
    [Loader(typeof(EntityFlowInstanceLoader))]
    public class EntityFlowInstance : AppResourceBase
    {
        private string  _targetApplication;
        private string  _targetAppList;
        private string  _domainShareId;
        private long    _targetPartitionId;
        private long    _entityId;
        private EntityKey _entityKey;
        private EntityKey _updateEntityKey;
        private EntityFlow _sourceEntityFlow;
        private bool    _returnNewEntity;
        private string  _referenceIds;
        private string  _hubPath;
        /// <summary>
        /// Public field backing HasProcessed; writing it directly bypasses the property.
        /// </summary>
        public bool _processed;

        private EntityFlowEntityTransformResultCollection _entityTransformMap;

        public string TargetApplication
        {
            get { return _targetApplication; }
            set { _targetApplication = value; }
        }

        public string TargetAppList
        {
            get { return _targetAppList; }
            set { _targetAppList = value; }
        }

        public string DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }

        public long TargetPartitionId
        {
            get { return _targetPartitionId; }
            set { _targetPartitionId = value; }
        }

        public long EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        public EntityKey EntityKey
        {
            get { return _entityKey; }
            set { _entityKey = value; }
        }

        public EntityKey UpdateEntityKey
        {
            get { return _updateEntityKey; }
            set { _updateEntityKey = value; }
        }

        public EntityFlow SourceEntityFlow
        {
            get { return _sourceEntityFlow; }
            set { _sourceEntityFlow = value; }
        }

        public bool ReturnNewEntity
        {
            get { return _returnNewEntity; }
            set { _returnNewEntity = value; }
        }

        public string ReferenceIds
        {
            get { return _referenceIds; }
            set { _referenceIds = value; }
        }

        public string HubPath
        {
            get { return _hubPath; }
            set { _hubPath = value; }
        }

        public EntityFlowEntityTransformResultCollection EntityTransformMap
        {
            get { return _entityTransformMap; }
            set { _entityTransformMap = value; }
        }

        public bool HasProcessed
        {
            get { return _processed; }
            set { _processed = value; }
        }

        public EntityFlowInstance()
        {

        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="entityFlowInstance">Source instance for copying</param>
        public EntityFlowInstance(EntityFlowInstance entityFlowInstance) : base(entityFlowInstance)
        {
            this.TargetApplication      = entityFlowInstance.TargetApplication;
            this.TargetAppList          = entityFlowInstance.TargetAppList;
            this.DomainShareId          = entityFlowInstance.DomainShareId;
            this.TargetPartitionId      = entityFlowInstance.TargetPartitionId;
            this.ReturnNewEntity        = entityFlowInstance.ReturnNewEntity;
            this.EntityId               = entityFlowInstance.EntityId;
            this.UpdateEntityKey        = entityFlowInstance.UpdateEntityKey;
            // The source flow is duplicated; a null SourceEntityFlow stays null.
            this.SourceEntityFlow       = entityFlowInstance.SourceEntityFlow == null ? null : new EntityFlow(entityFlowInstance.SourceEntityFlow);
            this.ReferenceIds           = entityFlowInstance.ReferenceIds;
            this.EntityKey              = entityFlowInstance.EntityKey;
            this.HubPath                = entityFlowInstance.HubPath;
            // The transform map is shared, not copied, so results added through either instance
            // show in both.
            this.EntityTransformMap     = entityFlowInstance.EntityTransformMap;
        }
    }
}
