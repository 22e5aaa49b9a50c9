/*
 * Turns messaging requests into commands that run through a CommandController, and turns their XML
 * replies into typed results for the caller's handlers. Each server-bound path builds a Command,
 * writes a message or participant to XML with a loader, encodes that text into one named parameter
 * and runs the command asynchronously. The callback then wraps the ExecuteResult and hands it to
 * the inherited processResult or processDataResult. Some participant cases are answered locally
 * without running a command. Each call builds a new CommandController from the inherited Settings
 * and State.
 */
using alnevan.galnelio.message;

namespace alnevan.galnelio.messaging.loader
{
    public class MessagingController : alnevan.galnelio.controller.ControllerBase
    {
        public MessagingController(alnevan.galnelio.controller.ControllerSettings controllerSettings, alnevan.galnelio.controller.ControllerState state) : base(controllerSettings, state) { }

        /// <summary>
        /// Writes the whole message to XML with MessageLoader and sends it as the Send command
        /// under PlatformFeature.Menu. The caller learns the outcome only through resultHandler,
        /// once the command completes.
        /// </summary>
        public void SendMessage(alnevan.galnelio.messaging.Message message, alnevan.galnelio.common.ResultHandler resultHandler)
        {
            alnevan.galnelio.command.Command command = new alnevan.galnelio.command.Command(alnevan.galnelio.common.PlatformFeature.Menu, MessageCommand.Send);
            System.Xml.Linq.XElement messageXml = new MessageLoader().CreateXml(message);
            // The XML text is passed through StringHelper.XmlEncode before it is stored as the
            // MessageXml parameter, so the markup travels as an encoded string value.
            command.AddParameter("MessageXml", alnevan.galnelio.utility.StringHelper.XmlEncode(messageXml.ToString()));
            alnevan.galnelio.command.CommandController commandController = new alnevan.galnelio.command.CommandController(Settings, State);
            commandController.ExecuteCommand(command, new alnevan.galnelio.service.execute.ExecuteResultHandler(executeResult =>
            {
                processResult(executeResult, resultHandler);
            }));
        }

        /// <summary>
        /// Finds the contacts a participant stands for when it has no email address, and reports
        /// them as a list through dataResultHandler. The cases are checked in order: email address
        /// present, local contact, then group. Only the group case goes to the server.
        /// </summary>
        public void PerformNoEmailCheck(alnevan.galnelio.messaging.MessageParticipant messageParticipant, alnevan.galnelio.common.DataResultHandler<System.Collections.Generic.List<alnevan.galnelio.contact.Contact>> dataResultHandler)
        {
            alnevan.galnelio.common.DataResult<System.Collections.Generic.List<alnevan.galnelio.contact.Contact>> dataResult = new alnevan.galnelio.common.DataResult<System.Collections.Generic.List<alnevan.galnelio.contact.Contact>>();
            // A participant that already has an email address needs no check, so the new
            // DataResult is passed on with its Result never set.
            if (messageParticipant.EmailAddress != null)
            {
                processDataResult(dataResult, dataResultHandler);
                return;
            }
            if (messageParticipant.ParticipantType == MessageParticipantType.LocalContact)
            {
                // For a local contact the answer is built without a command: a one-element list
                // whose Contact takes LocalContactKey as its Key and Label as its ShortLabel.
                dataResult = new alnevan.galnelio.common.DataResult<System.Collections.Generic.List<alnevan.galnelio.contact.Contact>>();
                dataResult.Result = new System.Collections.Generic.List<alnevan.galnelio.contact.Contact>
                {
                    new alnevan.galnelio.contact.Contact { Key = messageParticipant.LocalContactKey, ShortLabel = messageParticipant.Label }
                };
                processDataResult(dataResult, dataResultHandler);
                return;
            }
            if (messageParticipant.ParticipantType == MessageParticipantType.Group)
            {
                alnevan.galnelio.command.Command command = new alnevan.galnelio.command.Command(alnevan.galnelio.common.PlatformFeature.Message, MessageCommand.PerformNoEmailCheck);
                System.Xml.Linq.XElement participantXml = new MessageParticipantLoader().CreateXml(messageParticipant);
                command.AddParameter("MessageParticipantXml", alnevan.galnelio.utility.StringHelper.XmlEncode(participantXml.ToString()));
                alnevan.galnelio.command.CommandController commandController = new alnevan.galnelio.command.CommandController(Settings, State);
                commandController.ExecuteCommand(command, new alnevan.galnelio.service.execute.ExecuteResultHandler(executeResult =>
                {
                    // The result is rebuilt from executeResult so the command's status reaches the
                    // handler. Result is filled only when there are no errors and a Contacts
                    // element is present, but the handler is called in every case.
                    dataResult = new alnevan.galnelio.common.DataResult<System.Collections.Generic.List<alnevan.galnelio.contact.Contact>>(executeResult);
                    if (dataResult.CompletedWithoutErrors)
                    {
                        System.Xml.Linq.XElement contactsXml = executeResult.ResultXml.Element("Contacts");
                        if (contactsXml != null)
                        {
                            alnevan.galnelio.contact.loader.ContactLoader contactLoader = new alnevan.galnelio.contact.loader.ContactLoader(null);
                            // CreateListFromXml's sequence is copied into a list with ToList to
                            // match the List<Contact> result type.
                            dataResult.Result = System.Linq.Enumerable.ToList(contactLoader.CreateListFromXml(contactsXml));
                        }
                    }
                    processDataResult(dataResult, dataResultHandler);
                }));
            }
        }

        /// <summary>
        /// Asks the server to expand a group participant into an EntitySet, using the same
        /// command-and-callback steps as the group branch of PerformNoEmailCheck.
        /// </summary>
        public void ExpandMessageParticipantGroup(alnevan.galnelio.messaging.MessageParticipant messageParticipant, alnevan.galnelio.common.DataResultHandler<alnevan.galnelio.entity.EntitySet> dataResultHandler)
        {
            alnevan.galnelio.common.DataResult<alnevan.galnelio.entity.EntitySet> dataResult = new alnevan.galnelio.common.DataResult<alnevan.galnelio.entity.EntitySet>();
            if (messageParticipant.ParticipantType == MessageParticipantType.Group)
            {
                alnevan.galnelio.command.Command command = new alnevan.galnelio.command.Command(alnevan.galnelio.common.PlatformFeature.Message, MessageCommand.ExpandGroup);
                System.Xml.Linq.XElement participantXml = new MessageParticipantLoader().CreateXml(messageParticipant);
                command.AddParameter("MessageParticipantXml", alnevan.galnelio.utility.StringHelper.XmlEncode(participantXml.ToString()));
                alnevan.galnelio.command.CommandController commandController = new alnevan.galnelio.command.CommandController(Settings, State);
                commandController.ExecuteCommand(command, new alnevan.galnelio.service.execute.ExecuteResultHandler(executeResult =>
                {
                    dataResult = new alnevan.galnelio.common.DataResult<alnevan.galnelio.entity.EntitySet>(executeResult);
                    if (dataResult.CompletedWithoutErrors)
                    {
                        // If the reply has no EntitySet element, Result stays unset, while the
                        // status taken from executeResult is still passed on to the handler.
                        System.Xml.Linq.XElement entitySetXml = executeResult.ResultXml.Element("EntitySet");
                        if (entitySetXml != null)
                        {
                            alnevan.galnelio.entity.loader.EntitySetLoader entitySetLoader = new alnevan.galnelio.entity.loader.EntitySetLoader(null);
                            dataResult.Result = entitySetLoader.CreateFromXml(entitySetXml);
                        }
                    }
                    processDataResult(dataResult, dataResultHandler);
                }));
            }
        }
    }
}
