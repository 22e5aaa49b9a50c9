/*
 * Declares an export command enum whose single member is Export.
 */
namespace alnevan.galnelio.export
{
    public enum ExportCommand
    {
        Export
    }
}
