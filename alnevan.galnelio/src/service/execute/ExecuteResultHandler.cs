/*
 * Callback that receives the result of an execute request.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service.execute {

    public delegate void ExecuteResultHandler(ExecuteResult executeResult);
}
