/*
 * Records the user's acceptance of a licence agreement: EulaLoader turns the accepted Eula into
 * XML, and that XML is added as a string parameter to an AcceptEula command. The command runs
 * through a CommandController built from this controller's settings and state, and the inherited
 * processResult passes the outcome to the caller's handler.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.eula
{
    public class EulaController : ControllerBase
    {
        public EulaController(ControllerSettings settings, ControllerState controllerState) :
            base(settings, controllerState)
        {

        }

        /// <summary>
        /// Called to record acceptance of End User Licensing Agreement.
        /// </summary>
        /// <param name="acceptedEula">EULA that was accepted at login</param>
        /// <param name="resultHandler">Result Handler</param>
        public void EulaAccepted(Eula acceptedEula, ResultHandler resultHandler)
        {
            Command cmd = new Command(PlatformFeature.AppEula, EulaCommand.AcceptEula);
            XElement eulaXml = new EulaLoader().CreateXml(acceptedEula);
            cmd.AddParameter(EulaXml.Eula, eulaXml.ToString().XmlEncode());

            CommandController controller = new CommandController(this.Settings, this.State);
            // The caller learns the outcome only through this callback, since EulaAccepted returns
            // nothing.
            controller.ExecuteCommand(cmd, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }
    }
}
