/*
 * Three resource contexts numbered 0 to 2, with Domain as zero and so the unset value.
 */
namespace alnevan.galnelio.common
{
    public enum ResourceContext
    {
        Domain,
        Community,
        Pdf
    }
}
