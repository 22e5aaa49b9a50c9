/*
 * Browses one entity by id. It sends an EntityBrowse command through a CommandController that
 * shares this controller's settings and state. In the callback it builds an EntityBrowseResult
 * from the returned XML.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.entity
{
    public class EntityBrowseController : ControllerBase
    {
        public EntityBrowseController(ControllerSettings settings, ControllerState state) : base(settings, state)
        {

        }

        public void Browse(EntityBrowseRequest entityBrowseRequest, DataResultHandler<EntityBrowseResult> entityBrowseResultHandler)
        {
            var command = new Command(PlatformFeature.EntityBrowse, EntityBrowseCommand.Browse);
            // The id is sent as its decimal string, so EntityId 42 becomes the parameter "42".
            command.AddParameter("EntityId", entityBrowseRequest.EntityId.ToString());

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (commandResult) =>
            {
                // The wrapper is built from the command result before any check, so the handler
                // still gets it on errors.
                var entityBrowseResult = new DataResult<EntityBrowseResult>(commandResult);
                if (commandResult.CompletedWithoutErrors)
                {
                    var entityBrowseResultElement = commandResult.ResultXml.Element("EntityBrowseResult");
                    // If the command failed or lacks an EntityBrowseResult element, Result stays
                    // unset but the handler is still called below.
                    if (entityBrowseResultElement != null)
                    {
                        var entityBrowseResultLoader = new EntityBrowseResultLoader(Settings.Session);
                        entityBrowseResult.Result = entityBrowseResultLoader.CreateFromXml(entityBrowseResultElement);
                    }
                }

                processDataResult(entityBrowseResult, entityBrowseResultHandler);
            });
        }
    }
}
