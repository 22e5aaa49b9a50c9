/*
 * LinkDelimiter is a char, so it can be passed directly to string.Split(char) or IndexOf(char).
 */
namespace alnevan.galnelio.navigation.loader
{
    public static class LinkConstants
    {
        public const char LinkDelimiter = 'z';
    }
}
