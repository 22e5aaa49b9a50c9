/*
 * Lists text input kinds. Default is zero, the value of an unset field.
 */
namespace alnevan.galnelio.ui
{
    public enum TextInputType
    {
        Default,
        Numeric,
        AlphaNumeric
    }
}
