/*
 * Requests the deleted-list items of one entity by sending an Entity command through a
 * CommandController. The callback turns the returned XML Files element into FileItem objects and
 * passes the outcome to the caller's handler.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.session;
using alnevan.galnelio.common;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.entity;
using alnevan.galnelio.@file;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.controller;



namespace alnevan.galnelio.deletedlist
{
    public class DeletedListController : ControllerBase
    {
        public DeletedListController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
           
        }

        /// <summary>
        /// The list arrives later in resultHandler, not as a return value.
        /// </summary>
        public void GetDeletedListItemViews
        (long entityId, DataResultHandler<List<FileItem>> resultHandler)
        {
            Command command = new Command(PlatformFeature.Entity, EntityCommand.GetDeletedListItemViews);
            command.AddParameter("EntityId", entityId);

            var commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(command, (executeResult) =>
                {
                    // The result is built from the execute result, so failure details come
                    // through; Result is filled only on success.
                    DataResult<List<FileItem>> result = new DataResult<List<FileItem>>(executeResult);
                    if (result.CompletedWithoutErrors)
                    {
                        FileItemLoader fileItemLoader = new FileItemLoader(this.Settings.Session);
                        // If there is no Files element, Result stays unset even though the command
                        // succeeded.
                        var filesElement = executeResult.ResultXml.Element("Files");
                        if (filesElement != null)
                        {
                            result.Result = fileItemLoader.CreateListFromXml(filesElement).ToList();
                        }
                    }

                    // This runs on both success and failure, so the handler is always reached.
                    processDataResult(result, resultHandler);
                });


        }
    }
}
