/*
 * Looks up the signature stamp for a PIN by running a Stamp feature command through a
 * CommandController. When the command succeeds, the EntitySet element of the result XML is loaded
 * into an EntitySet, using the session from the service settings. The result, filled or not, goes
 * to the base class data-result processing with the caller's handler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.service.execute;
using System.Net.Http;

namespace alnevan.galnelio.stamp
{
    public class StampController : ControllerBase
    {
        public StampController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        { }

        public void GetSignatureStampForPin(string pinValue,DataResultHandler<EntitySet> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Stamp,StampCommand.GetSignatureStampForPin);
            // The PIN value is sent as given, under the parameter name PIN.
            command.AddParameter("PIN", pinValue);
            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                DataResult<EntitySet> result = new DataResult<EntitySet>(executeResult);
                // On errors no EntitySet is loaded, and the result reaches the handler without
                // one.
                if (result.CompletedWithoutErrors)
                {
                    //create EntitySet
                    EntitySet customerEntitySet = new EntitySetLoader(this.Settings.ServiceSettings.Session).CreateFromXml(executeResult.ResultXml.Element("EntitySet"));
                    result.Result = customerEntitySet;
                }
                // This runs after both branches, so the handler is called whether or not loading
                // took place.
                this.processDataResult(result,dataResultHandler);
            });
        }
    }
}
