/*
 * Two-state outcome in which Ok is zero, so an unset status reads Ok.
 */
namespace alnevan.galnelio.common
{
    public enum ResultStatus
    {
        Ok,
        Error
    }
}
