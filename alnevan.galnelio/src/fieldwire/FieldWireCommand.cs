/*
 * Declares four field wire commands, each with an explicit value from 0 to 3.
 */
namespace alnevan.galnelio.fieldwire
{
	public enum FieldWireCommand
    {
        GetSettings = 0,
        SaveSettings = 1,
        SyncNow = 2,
        GetIsInstalled = 3
    }
}
