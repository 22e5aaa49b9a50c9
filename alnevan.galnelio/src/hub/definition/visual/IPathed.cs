/*
 * Contract for types that give a path string and take an EntityDef and an EntityDefAttribute
 * through Datatize.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.definition.visual
{
    public interface IPathed
    {
        string Path();

        void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute);
    }
}
