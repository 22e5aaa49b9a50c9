/*
 * Declares a generic callback type that takes a DataResult<T> and returns nothing.
 */
namespace alnevan.galnelio.common {
    public delegate void DataResultHandler<T>(DataResult<T> result);
}
