/*
 * Callback given an error Result that answers with a boolean.
 */
namespace alnevan.galnelio.controller
{
    public delegate bool ControllerErrorHandler(alnevan.galnelio.common.Result errorResult);
}
