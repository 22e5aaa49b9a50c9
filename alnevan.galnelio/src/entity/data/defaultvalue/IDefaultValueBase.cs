/*
 * Contract for a default value, returned by Value() together with its DataType.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity.data.calculated;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public interface IDefaultValueBase
    {
        object Value();

        EntityAttributeDataType DataType { get; }
    }
}
