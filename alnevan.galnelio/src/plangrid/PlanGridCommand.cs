/*
 * Commands for these sync settings; GetSettings is 0 and so is the default.
 */
namespace alnevan.galnelio.plangrid
{
	public enum PlanGridCommand
    {
        GetSettings = 0,
        SaveSettings = 1,
        SyncNow = 2
    }
}
