/*
 * Reference commands; None is 0, followed by save, fetch by id list and render composite.
 */
namespace alnevan.galnelio.reference
{
    public enum ReferenceCommand
    {
        None                        = 0,
        SaveReference               = 1,
        GetReferencesByIdList       = 2,
        RenderCompositeReference    = 3
    }
}
