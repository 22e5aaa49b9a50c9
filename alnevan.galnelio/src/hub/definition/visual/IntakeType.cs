/*
 * Intake kinds with implicit values, Log 0 and File 1.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public enum IntakeType
    {
        Log,
        
        File
    }
}
