/*
 * Holds an entity-valued attribute as two parallel arrays: the child entities and a per-item
 * state. It forwards modification events from those children up to the owning parent entity.
 * Handlers are subscribed in the constructor when the parent is already tracking, and
 * trackAttributeModified adds or removes them as the parent's tracking count changes. Modified
 * status combines the base check with a recursive walk of the children that shares one visited
 * set. Clone builds a new instance on the same parent, dropping or normalising item states for
 * Unchanged copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.hub.entity
{

    /// <summary>
    /// This class contains the changed state and value of an entity attribute.
    ///
    /// </summary>
    public class EntityAttributeData : AttributeData
    {

        /// <summary>
        /// Owning entity: its tracking counter decides whether child events are subscribed, and it
        /// receives every forwarded event.
        /// </summary>
        private EntityData _parent;

        public override AttributeType Type
        {
            get
            {
                return AttributeType.Entity;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                // A null or zero-length array is empty. Otherwise the value is empty only when
                // every item is Removed, so [Removed, Removed] gives true and [Removed, Existing]
                // gives false.
                if (EntityDatas == null || EntityDatas.Length == 0)
                {
                    return true;
                }
                return States.All(s => s == EntityAttributeDataItemState.Removed);
            }
        }

        public EntityData[] EntityDatas { get; protected set; }
        /// <summary>
        /// Indexed in step with EntityDatas: EqualTo, Clone and ToString all read States[i] for
        /// entity i.
        /// </summary>
        public EntityAttributeDataItemState[] States { get; protected set; }

        internal override bool IsModified
        {
            // Each top-level query starts with a fresh visited set, so earlier queries do not hide
            // children.
            get { return isModified(new HashSet<EntityData>()); }
        }

        internal void trackAttributeModified(bool track, HashSet<EntityData> trackModified)
        {
            // The parent's count, not the track flag, picks the action. At 1 handlers are
            // attached, at 0 they are removed, and any other count leaves them as they are. The
            // call then recurses into each child with the same flag and shared set.
            if (_parent._trackAttributeModifiedCount == 1)
            {
                attach();
            }
            else if (_parent._trackAttributeModifiedCount == 0)
            {
                detach();
            }

            if (EntityDatas != null)
            {
                foreach (EntityData entityData in EntityDatas)
                {
                    entityData.trackAttributeModified(track, trackModified);
                }
            }
        }

        internal override bool isModified(HashSet<EntityData> checkedEntities)
        {
            // The child walk runs only when the base check reports no change.
            return base.isModified(checkedEntities) || childIsModified(checkedEntities);
        }

        /// <summary>
        /// The comparison is positional, so the same entities in a different order are not equal. A
        /// length mismatch returns false at once.
        /// </summary>
        public bool EqualTo(EntityData[] entityDatas, EntityAttributeDataItemState[] states)
        {
            if (entityDatas.Length != EntityDatas.Length)
            {
                return false;
            }

            for (var i = 0; i < entityDatas.Length; i++)
            {
                EntityData d1 = entityDatas[i];

                EntityData d2 = EntityDatas[i];
                // An entity with Id 0 is compared by reference, and any other entity by Id. For
                // example, [Id 5, new object X] matches a stored [Id 5, X] when the states also
                // match.
                if (d1.Id() == 0)
                {

                    if (d1 != d2)
                    {
                        return false;
                    }
                }
                else
                {
                    if (d1.Id() != d2.Id())
                    {
                        return false;
                    }
                }

                EntityAttributeDataItemState s1 = states[i];
                EntityAttributeDataItemState s2 = States[i];
                if (s1 != s2)
                {
                    return false;
                }

            }
            return true;
        }

        public EntityAttributeData(EntityData parent, AttributeState changeState, EntityData[] entityDatas, EntityAttributeDataItemState[] states, EntityAttributeData previous) : base(changeState, previous)
        {
            _parent = parent;
            EntityDatas = entityDatas;
            States = states;

            // Attaching only while the parent tracks means a value created during tracking keeps
            // forwarding its children's events.
            if (_parent._trackAttributeModifiedCount > 0)
            {
                attach();
            }
        }

        private void attach()
        {
            if (EntityDatas != null)
            {
                foreach (EntityData entityData in EntityDatas)
                {
                    entityData.AttributeModified += entityDataAttributeModified;
                }
            }
        }

        internal override void detach()
        {
            if (EntityDatas != null)
            {
                foreach (EntityData entityData in EntityDatas)
                {
                    // Removes the same handler that attach added for each entity.
                    entityData.AttributeModified -= entityDataAttributeModified;
                }
            }
        }


        public override AttributeData Clone(AttributeState attributeState)
        {
            var states = States;
            var datas = EntityDatas;

            if (attributeState == AttributeState.Unchanged && states != null)
            {
                // For Unchanged, Removed items are left out of the copy. When nothing was removed,
                // every item state becomes Existing instead.
                if (states.Any(s => s == EntityAttributeDataItemState.Removed))
                {
                    var states1 = new List<EntityAttributeDataItemState>();
                    var datas2 = new List<EntityData>();

                    // For example, states [Added, Removed, Existing] keep items 0 and 2, giving
                    // [Added, Existing] with their matching entities.
                    for (var i = 0; i < states.Length; i++)
                    {
                        if (states[i] != EntityAttributeDataItemState.Removed)
                        {
                            states1.Add(states[i]);
                            datas2.Add(datas[i]);
                        }
                    }

                    states = states1.ToArray();
                    datas = datas2.ToArray();
                }
                else
                {
                    // Only the states are replaced, so [Added, Added] becomes [Existing,
                    // Existing]. The entity array is passed on unchanged.
                    states = new EntityAttributeDataItemState[states.Length];
                    for (var i = 0; i < states.Length; i++)
                    {
                        states[i] = EntityAttributeDataItemState.Existing;
                    }
                }

            }

            // For any other state, the original arrays are passed through as they are. The
            // constructor attaches handlers if the parent is tracking.
            return new EntityAttributeData(_parent, attributeState, datas, states, null);
        }

        protected override bool isInitialValue<T>(T value)
        {
            // An entity value is never reported as an initial value.
            return false;
        }

        private void entityDataAttributeModified(object sender, AttributedModifiedEventArgs e)
        {
            // Re-raises the change through the parent, naming this attribute and keeping the
            // child's path and notified flag.
            _parent.onAttributeModified(this, e.Path, e.Notified);
        }

        private bool childIsModified(HashSet<EntityData> checkedEntities)
        {
            if (EntityDatas == null)
            {
                return false;
            }

            foreach (EntityData entityData in EntityDatas)
            {
                if (!checkedEntities.Contains(entityData))
                {
                    // The entity is marked before its recursive check. A cycle leading back to it
                    // is therefore skipped, and a child shared by several attributes is checked
                    // only once.
                    checkedEntities.Add(entityData);
                    if (entityData.isModified(checkedEntities))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            // A null array prints "(null)" and an empty one prints nothing. Verbose mode prefixes
            // each item with its state and prints the child in full one level deeper, sharing
            // traversed. Compact mode prints "definition:id state" entries joined by " | ".
            var sb = new StringBuilder();

            if (EntityDatas == null)
            {
                sb.Append("(null)");
            }
            else
            {
                for (var i = 0; i < EntityDatas.Length; i++)
                {
                    var entityData = EntityDatas[i];
                    var state = States[i];
                    if (verbose)
                    {
                        sb.Append(String.Format("{0} ", state));
                        sb.Append(entityData.ToString(verbose, indentLevel + 1, traversed));
                    }
                    else
                    {
                        if (i > 0)
                        {
                            sb.Append(" | ");
                        }
                        sb.Append(String.Format("{0}:{1} {2}", entityData.EntityDef(), entityData.Id(), state.ToString()));
                    }
                }
            }


            return sb.ToString();
        }


    }


}
