/*
 * A slot holding one long value; BlockScope.GetSlot<LongSlot> fetches it by name.
 */
namespace alnevan.galnelio.blockscript.runtime.slot
{
    public class LongSlot : Slot
    {
        public long Value { get; set; }
    }
}
