/*
 * Pack format versions numbered from 1, so zero names no member.
 */
namespace alnevan.galnelio.entity.loader.pack
{
    public enum Version
    {
        One = 1,
        Two = 2
    }
}
