/*
 * UnknownError is 0, which is also the default of any int, so an unset code equals UnknownError.
 */
namespace alnevan.galnelio.common
{
    public static class GeneralErrorCode
    {
        public const int UnknownError = 0;
    }
}
