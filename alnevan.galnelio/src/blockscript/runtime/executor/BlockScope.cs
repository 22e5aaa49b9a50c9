using System.Collections.Generic;
using alnevan.galnelio.blockscript.runtime.slot;

namespace alnevan.galnelio.blockscript.runtime.executor
{
    /// <summary>
    /// The named slots (variables) blocks read inputs from and write outputs to.
    /// </summary>
    public class BlockScope
    {
        public BlockScope()
        {
            Slots = new Dictionary<string, Slot>();
        }

        public IDictionary<string, Slot> Slots { get; private set; }

        public bool IsSlot(string name)
        {
            return Slots.ContainsKey(name);
        }

        /// <summary>
        /// Throws when the slot is missing or of another type.
        /// </summary>
        public TSlot GetSlot<TSlot>(string name) where TSlot : Slot
        {
            Slot slot;
            if (!Slots.TryGetValue(name, out slot))
            {
                throw new RuntimeException("Missing slot {0}", name);
            }
            TSlot typedSlot = slot as TSlot;
            if (typedSlot == null)
            {
                throw new RuntimeException("Slot {0} is not a {1}", name, typeof(TSlot).Name);
            }
            return typedSlot;
        }
    }
}
