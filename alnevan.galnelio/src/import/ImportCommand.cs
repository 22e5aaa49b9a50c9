/*
 * Import commands; None is 0 and so is the default value.
 */
namespace alnevan.galnelio.import
{
    public enum ImportCommand
    {
        None = 0,
        StartImport = 1,
        CheckImportStatus = 2
    }
}
