namespace alnevan.galnelio.blockscript.runtime.slot
{
    /// <summary>
    /// A named value held in a block scope; each derived slot holds one type of value.
    /// </summary>
    public abstract class Slot
    {
    }
}
