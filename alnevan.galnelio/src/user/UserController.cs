/*
 * Turns user-management requests (removing a user, inviting a contact, replacing preference data)
 * into named Command objects with parameters, and dispatches each through a new CommandController
 * built from the inherited Settings and State. Results arrive only through the supplied
 * ExecuteResultHandler, and no method returns a value.
 */
using System.Security.Authentication;
using System.ServiceModel;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.service.execute;
namespace alnevan.galnelio.user
{
    public class UserController : ControllerBase
    {
        /// <summary>
        /// Passes both arguments to ControllerBase, which supplies the Settings and State each
        /// method hands to CommandController.
        /// </summary>
        public UserController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {

        }

        public void RemoveUser(long domainUserId, ExecuteResultHandler resultHandler)
        {
            var command = new Command
            {
                CommandName = "DomainUser.RemoveUser"
            };

            command.AddParameter("DomainUserId", domainUserId);

            // A new CommandController is created per call, sharing this controller's Settings and
            // State.
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, resultHandler);
        }

        public void InviteUser(EntityKey contactKey, long profileDomainUserContactId, bool assignLicense, long licenseBatchId, ExecuteResultHandler resultHandler)
        {
            var command = new Command
            {
                CommandName = "DomainUser.InviteUser"
            };

            // The key is sent as its string form, while the other parameters keep their typed
            // values.
            command.AddParameter("ContactKey", contactKey.ToString());
            command.AddParameter("ProfileDomainUserContactId", profileDomainUserContactId);
            command.AddParameter("AssignLicense", assignLicense);
            command.AddParameter("LicenseBatchId", licenseBatchId);


            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, resultHandler);

        }


        public void ReplaceUserPreferenceData(string domainDataUserPrefXml, string appName, ExecuteResultHandler resultHandler)
        {
            var commandController = new CommandController(Settings, State);
            // The command name is set after construction here rather than in an initializer, with
            // the same effect.
            var command = new Command();
            command.CommandName = "DomainData.ReplaceUserPreferenceData";
            command.AddParameter("DomainDataUserPreference", domainDataUserPrefXml);
            command.AddParameter("AppName", appName);
            commandController.ExecuteCommand(command, resultHandler);

        }
    }
}
