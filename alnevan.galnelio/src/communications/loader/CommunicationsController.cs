/*
 * Sends a Communications object to the platform. The object is serialized to XML, encoded, and
 * stored as the CommunicationsXml parameter of a Menu Send command. That command runs through a
 * CommandController that shares this controller's settings and state. The execute result reaches
 * the caller's handler through processResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.communications.loader
{
    public class CommunicationsController : ControllerBase
    {
        #region Constructors

        public CommunicationsController(ControllerSettings controllerSettings, ControllerState state) : base(controllerSettings, state) { }

        #endregion

        #region Public Methods

        public void SendCommunications(Communications communications, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Menu, CommunicationsCommand.Send);
            XElement xml = new CommunicationsLoader().CreateXml(communications);
            // The XML text is encoded before it becomes a command parameter value.
            command.AddParameter("CommunicationsXml", StringHelper.XmlEncode(xml.ToString()));
            
            // A fresh command controller is built for each call.
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                processResult(executeResult, resultHandler);
            });
        }

        #endregion
    }
}
