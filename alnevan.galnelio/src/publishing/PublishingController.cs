#region Using Directives

using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.publishing.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

#endregion

namespace alnevan.galnelio.publishing
{
    /// <summary>
    /// The Publishing API controller class that is derived from <see cref="ControllerBase"/> class 
    /// and exposes public functions to access the supported Publishing APIs. 
    /// </summary>
    public class PublishingController : ControllerBase
    {
        #region Constructor

        /// <summary>
        /// The constructor to instantiate the Publishing controller.
        /// </summary>
        /// <param name="settings"><see cref="ControllerSettings"/> instance to contain the required settings.</param>
        /// <param name="controllerState"><see cref="ControllerState"/> instance to indicate the running status of the controller.</param>
        public PublishingController(ControllerSettings settings, ControllerState controllerState) 
            : base(settings, controllerState)
        {
        }
        #endregion

        #region Public API

        /// <summary> Execute a publish operation </summary>
        /// <param name="publishingRequest"><see cref="PublishingRequest"/> instance to contain the JobRequest schema mapped object</param>
        /// <param name="resultHandler">Delegate/callback function to process the returned result</param>
        public void Publish(PublishingRequest publishingRequest, ResultHandler resultHandler)
        {
            // create the command
            var command = new Command(PlatformFeature.Publishing, PublishingCommand.Publish);
            
            // Serialize
            var loader = new PublishingRequestLoader();
            // The request travels to the server as XML text: this element is converted to a string
            // and passed through StringHelper.XmlEncode, then sent as the "PublishRequest"
            // parameter value of the publish command.
            XElement pubReqElement = loader.CreateXml(publishingRequest);

            // add the parameters
            command.AddParameter("PublishRequest", StringHelper.XmlEncode(pubReqElement.ToString()));

            // execute the command
            ExecuteResultHandler callback = new ExecuteResultHandler(executeResult => { processResult(executeResult, resultHandler); });
            
            // A new CommandController is built on each call and given this controller's Settings
            // and State.
            var commandController = new CommandController(this.Settings, this.State);
            // Publish returns nothing itself; the server's result reaches the caller only through
            // resultHandler, which the callback passes on via processResult.
            commandController.ExecuteCommand(command, callback);
        }

        #endregion
    }
}
