/*
 * Fixed integer error codes in the 14000 range: a general code at 14000, then three more spaced
 * ten apart at 14010, 14020 and 14030.
 */
namespace alnevan.galnelio.user
{
    public static class UserErrorCode
    {
        public const int UserErrorGeneral = 14000;
        public const int UserAddAccessDenied = 14010;
        public const int UserEditAccessDenied = 14020;
        public const int UserRemoveAccessDenied = 14030;
    }
}
