/*
 * Fetches one app tour topic by its fully qualified name and passes it to the caller as a
 * DataResult of Topic. An error result reaches the handler at once without parsing; otherwise the
 * Topic element is loaded with a TopicLoader. The handler is a plain Action invoked directly, not
 * routed through processDataResult.
 */
#region

using System;
using System.Xml.Linq;
using alnevan.galnelio.apptour.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;

#endregion

namespace alnevan.galnelio.apptour
{
    public class AppTourController : ControllerBase
    {
        public AppTourController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        public void GetDomainAppTopic(string fullyQualifiedTopic, Action<DataResult<Topic>> resultHandler)
        {
            var command = new Command(PlatformFeature.AppTour, AppTourCommand.GetDomainAppTours);
            command.AddParameter("Topic", fullyQualifiedTopic);

            // Created per call and captured by the callback below.
            var topicLoader = new TopicLoader();

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, commandResult =>
            {
                // The early return keeps parsing off a failed reply; that DataResult wraps the
                // command result with no Topic assigned.
                if (commandResult.HasErrors)
                {
                    var failedDataResult = new DataResult<Topic>(commandResult);
                    resultHandler(failedDataResult);
                    return;
                }

                var successResult = new DataResult<Topic>(commandResult);
                
                // The element goes to CreateFromXml as found, including null when the reply has no
                // Topic element.
                XElement topicElement = commandResult.ResultXml.Element("Topic");
                Topic topic = topicLoader.CreateFromXml(topicElement);
                successResult.Result = topic;

                resultHandler(successResult);
            });
        }
    }
}
