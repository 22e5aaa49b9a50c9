/*
 * Carries the inputs for processing entity flows: the flows, app infos, a partition id and a
 * references entity. The copy constructor copies the flows and the references, but shares the
 * AppInfos list with the source.
 */
using System.Collections.Generic;

using alnevan.galnelio.app;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.entityflow
{
    public class EntityFlowProcessOptions
    {
        private List<EntityFlow>    _entityFlows;
        private List<AppInfo>       _appInfos;
        private long                _entityPartitionId;
        private Entity              _references;

        public List<EntityFlow> EntityFlows
        {
            get { return _entityFlows; }
            set { _entityFlows = value; }
        }

        public List<AppInfo> AppInfos
        {
            get { return _appInfos; }
            set { _appInfos = value; }
        }

        public long EntityPartitionId
        {
            get { return _entityPartitionId; }
            set { _entityPartitionId = value; }
        }
        public alnevan.galnelio.entity.Entity References
        {
            get { return _references; }
            set { _references = value; }
        }

        public EntityFlowProcessOptions()
        {
            // Both lists start empty; EntityPartitionId starts at 0 and References at null.
            this.EntityFlows = new List<EntityFlow>();
            this.AppInfos    = new List<AppInfo>();
        }
        public EntityFlowProcessOptions(EntityFlowProcessOptions processOptions)
        {
            this.EntityFlows = new List<EntityFlow>();
            // Each flow goes through the EntityFlow copy constructor, so the copy owns its own
            // flow objects; a null EntityFlows on the source throws here.
            foreach (EntityFlow entityFlow in processOptions.EntityFlows)
            {
                this.EntityFlows.Add(new EntityFlow(entityFlow));
            }

            // Populate the AppInfos from copy
            this.AppInfos = processOptions.AppInfos;
            // EntityPartitionId is a value copy, but AppInfos above is the same list object as the
            // source's, so adding to one list adds to both.
            this.EntityPartitionId = processOptions.EntityPartitionId;
            // A null References stays null; otherwise it is copied through the Entity constructor.
            if (processOptions.References != null)
            {
                this.References = new Entity(processOptions.References, true);
            }
        }
    }
}
