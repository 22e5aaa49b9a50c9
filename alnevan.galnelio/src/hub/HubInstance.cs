/*
 * Per-thread context for hub processing, reached through ThreadContext. It records the entities
 * involved in the current work, keyed by id and gathered recursively through nested entities. It
 * also keeps a separate id-keyed cache read and written through GetLoadedInDefault and
 * SetLoadedInDefault. Fill inclusions narrow what the subclass's fill step receives for one
 * entity. Two counters gate behaviour: Fill does nothing while _disabledFillCount is nonzero, and
 * IsHistoryTracked reports whether the history counter, raised by TrackHistory scopes, is nonzero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub
{
    public abstract class HubInstance : ThreadContext<HubInstance>
    {
        /// <summary>
        /// Runs onEnter when constructed and onExit on every Dispose, so a using block brackets a
        /// counter change. Disposing twice runs onExit twice.
        /// </summary>
        private class DisposeHelper : IDisposable
        {
            private HubInstance _hubInstance;
            private Action<HubInstance> _onExit;

            internal DisposeHelper(HubInstance hubInstance, Action<HubInstance> onEnter, Action<HubInstance> onExit)
            {
                _hubInstance = hubInstance;
                onEnter(_hubInstance);
                _onExit = onExit;
            }

            public void Dispose()
            {
                _onExit(_hubInstance);
            }
        }

        public HubInstance()
        {
            _involved = new Dictionary<long, EntityData>();
        }

        /// <summary>
        /// Created lazily, so the getter never returns null; assigning null only makes the next
        /// read create a fresh instance.
        /// </summary>
        public HubContextParameters ContextParameters
        {
            get { return _contextParameters ?? (_contextParameters = new HubContextParameters()); }
            set { _contextParameters = value; }
        }

        public ItemsContext ItemsContext { get; set; }

        /// <summary>
        /// Passes the entity to the subclass fill together with only the inclusions registered for
        /// its id. For example, with inclusions for entities 5 and 9, filling entity 5 passes just
        /// the first. The filter is a lazy Where over the live set, so fill sees the set as it is
        /// at the moment it enumerates.
        /// </summary>
        public void Fill(EntityData entityData)
        {
            if (_disabledFillCount == 0)
            {
                fill(entityData, _fillInclusions == null
                    ? Enumerable.Empty<FillInclusion>()
                    : _fillInclusions.Where(ed => ed.EntityId == entityData.Id()));
            }
        }

        public IDisposable DisableFill()
        {
            return new DisableFill(this);
        }

        public bool HasInvolved { get; protected set; }

        /// <summary>
        /// Sets HasInvolved even for an empty sequence, so the flag records that involvement ran,
        /// not that anything was added.
        /// </summary>
        public void Involve(IEnumerable<EntityData> entityDatas)
        {
            HasInvolved = true;
            foreach (var entityData in entityDatas)
            {
                involve(entityData);
            }
        }

        public EntityData GetInvolved(long entityId)
        {
            EntityData entityData;
            _involved.TryGetValue(entityId, out entityData);
            return entityData;
        }

        /// <summary>
        /// This is a lazy query over the live dictionary: entities involved after this call but
        /// before enumeration are included, and calling Involve during enumeration would make the
        /// dictionary throw.
        /// </summary>
        public IEnumerable<EntityData> GetInvolvedByEntityDef(string entityDefName)
        {
            return _involved.Values.Where(ed => ed.EntityDef() == entityDefName);
        }

        /// <summary>
        /// Skips entities whose id is zero or negative, together with everything nested under them,
        /// and skips entities already recorded. The duplicate check also stops the recursion when
        /// nested entities lead back to one already seen. For example, entity 5 nesting entity 7
        /// and an entity with id 0 records only 5 and 7.
        /// </summary>
        private void involve(EntityData entityData)
        {
            var id = entityData.Id();
            if (id <= 0)
            {
                return;
            }
            if (_involved.ContainsKey(id))
            {
                return;
            }
            _involved.Add(id, entityData);
            foreach (var nestedEntityData in entityData.GetAllEntities())
            {
                involve(nestedEntityData);
            }
        }

        /// <summary>
        /// True while the counter that TrackHistory scopes raise is nonzero.
        /// </summary>
        public bool IsHistoryTracked
        {
            get { return _disabledHistoryTrackingCount != 0; }
        }

        public IDisposable TrackHistory()
        {
            return new DisposeHelper(this, hi => hi._disabledHistoryTrackingCount++, hi => hi._disabledHistoryTrackingCount--);
        }

        /// <summary>
        /// Only constructs a FillInclusion for the given entity and path. The private set that Fill
        /// filters changes only through the internal AddFillInclusion and RemoveFillInclusion.
        /// </summary>
        public IDisposable FillInclusion(long entityId, string path)
        {
            return new FillInclusion(entityId, path);
        }

        /// <summary>
        /// The set is created on first add; adding an equal inclusion again has no effect, as with
        /// any HashSet.
        /// </summary>
        internal void AddFillInclusion(FillInclusion fillInclusion)
        {
            if (_fillInclusions == null)
            {
                _fillInclusions = new HashSet<FillInclusion>();
            }
            _fillInclusions.Add(fillInclusion);
        }

        internal void RemoveFillInclusion(FillInclusion fillInclusion)
        {
            _fillInclusions.Remove(fillInclusion);
        }

        public EntityData GetLoadedInDefault(long entityId)
        {
            if (_loadedInDefault == null)
            {
                return null;
            }
            EntityData entityData = null;
            _loadedInDefault.TryGetValue(entityId, out entityData);
            return entityData;
        }

        public void SetLoadedInDefault(EntityData entityData)
        {
            if (_loadedInDefault == null)
            {
                _loadedInDefault = new Dictionary<long, EntityData>();
            }
            // Uses indexer assignment, so a second entity with the same id replaces the first
            // instead of throwing, as Dictionary.Add would.
            _loadedInDefault[entityData.Id()] = entityData;
        }

        protected abstract void fill(EntityData entityData, IEnumerable<FillInclusion> fillInclusions);

        /// <summary>
        /// Internal so that scope types elsewhere in the assembly can change the counters; Fill
        /// reads the first counter and IsHistoryTracked reads the second.
        /// </summary>
        internal int _disabledFillCount;

        internal int _disabledHistoryTrackingCount;

        private Dictionary<long, EntityData> _involved;

        private HashSet<FillInclusion> _fillInclusions;

        private Dictionary<long, EntityData> _loadedInDefault;

        private HubContextParameters _contextParameters;
    }
}
