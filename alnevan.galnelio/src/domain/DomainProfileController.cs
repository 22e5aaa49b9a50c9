/*
 * Records, through a Domain service command, which domain profile was last used for a domain. The
 * key is sent as the text from DomainProfileKey.ToString. The raw execute result goes to
 * processResult with the caller's handler, so the caller learns only success or errors through the
 * callback.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.domain
{
    public class DomainProfileController : ControllerBase
    {
        #region Constructors

        public DomainProfileController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        #endregion

        #region Public methods

        public void SaveLastDomainProfileForDomain(DomainProfileKey domainProfileKey, ResultHandler resultHandler)
        {
            Command command = new Command("DomainProfile.SaveLastDomainProfileForDomain");
            command.ServiceType = ServiceType.Domain;
            command.AddParameter("DomainProfileKey", domainProfileKey.ToString());

            CommandController commandController = new CommandController(this.Settings, this.State);

            commandController.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        #endregion
    }
}
