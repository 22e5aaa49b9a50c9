/*
 * String is 0, so an unset DataType reads as String.
 */
namespace alnevan.galnelio.common {
    public enum DataType {
        String,
        Boolean,
        Integer,
        Xml,
    }
}
