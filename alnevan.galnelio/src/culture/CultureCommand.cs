/*
 * Single culture command GetList, which is zero and therefore the default.
 */
namespace alnevan.galnelio.culture
{
    public enum CultureCommand
    {
        GetList
    }
}
