/*
 * Declares two internal classes that have no members, so neither holds state or behaviour.
 */
namespace alnevan.galnelio.error
{
    class ErrorController
    {
    }

    class IErrorController
    {
    }
}
