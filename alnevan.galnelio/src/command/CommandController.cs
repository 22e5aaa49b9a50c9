/*
 * Turns a Command into an execute request and wraps it, with this controller's context parameters,
 * in a service request. It sends that request to a domain or gateway service, chosen by the
 * command's service type. The reply arrives in a callback. There an execute result is either
 * picked out by request id or built from the whole reply, then handed to processExecuteResult
 * along with the caller's handler.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.command
{
    public class CommandController : ControllerBase
    {
        #region Constructors

        public CommandController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        public CommandController(ControllerSettings settings, ControllerState controllerState, ContextParameterCollection contextParameters) : base(settings, controllerState, contextParameters) { }

        #endregion

        #region Public Methods

        public void ExecuteCommand(Command command, ExecuteResultHandler executeResultHandler)
        {
            ExecuteRequest executeRequest = CommandRequestBuilder.CreateRequest(command);

            // The request carries this controller's context parameters, so they go out with every
            // command it executes.
            executeRequest.ContextParameters = this.ContextParameters;
            
            alnevan.galnelio.service.ApiServiceRequest apiServiceRequest = new alnevan.galnelio.service.ApiServiceRequest(Settings.ServiceSettings);
            apiServiceRequest.AddExecute(executeRequest);

            alnevan.galnelio.service.IPlatformService service = null;
            if (command.ServiceType == alnevan.galnelio.service.ServiceType.Domain)
                service = alnevan.galnelio.service.DomainServiceFactory.Create(this.Settings.ServiceSettings);
            else if (command.ServiceType == alnevan.galnelio.service.ServiceType.Gateway)
                service = alnevan.galnelio.service.GatewayServiceFactory.Create(this.Settings.ServiceSettings);

            // Any service type other than Domain or Gateway leaves service null, so nothing is
            // sent and the handler is never called.
            if (null != service)
            {
                service.ExecuteRequest(apiServiceRequest, delegate(alnevan.galnelio.service.ApiServiceResult serviceResult)
                {
                    // If the reply as a whole has errors, no per-request lookup is done; the error
                    // result is built from the entire service result instead.
                    ExecuteResult result = serviceResult.HasErrors ? new ExecuteResult(serviceResult) : serviceResult.FindExecuteById(executeRequest.Id);
                    processExecuteResult(result, executeResultHandler);
                });
            }
        }

        #endregion
    }
}
