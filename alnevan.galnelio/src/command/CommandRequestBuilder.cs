using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.command
{
    /// <summary>
    /// Turns a Command into the ExecuteRequest that carries it to the service.
    /// </summary>
    public static class CommandRequestBuilder
    {
        public static ExecuteRequest CreateRequest(Command command)
        {
            var executeRequest = new ExecuteRequest();
            executeRequest.CommandName = command.CommandName;
            executeRequest.Parameters = command.Parameters;
            return executeRequest;
        }
    }
}
