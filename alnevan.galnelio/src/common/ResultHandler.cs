/*
 * Callback shape that receives a single Result and returns nothing to the caller.
 */
namespace alnevan.galnelio.common
{
    public delegate void ResultHandler(Result result);
}
