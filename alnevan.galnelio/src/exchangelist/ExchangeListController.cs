/*
 * Fetches the file views attached to an exchange entity by running a GetExchangeEntityViews
 * command that carries the entity id. A FileItemLoader bound to the session turns the reply's
 * Files element into FileItem objects, and the wrapped result reaches the caller through the
 * inherited processDataResult.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.@file;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.service.execute;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.exchangelist
{
    public class ExchangeListController : ControllerBase
    {
        public ExchangeListController(ControllerSettings settings, ControllerState controllerState) :
            base(settings, controllerState)
        {

        }

        public void GetExchangeViews(long entityId, DataResultHandler<List<FileItem>> resultHandler)
        {
            Command cmd = new Command(PlatformFeature.ExchangeList, ExchangeListCommand.GetExchangeEntityViews);
            cmd.AddParameter("EntityId", entityId);

            CommandController controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(cmd, executeResult =>
                {
                    DataResult<List<FileItem>> cmdData = new DataResult<List<FileItem>>(executeResult);
                    if (cmdData.CompletedWithoutErrors)
                    {
                        FileItemLoader fileLoader = new FileItemLoader(Settings.Session);

                        // A reply without a Files element still counts as success, and Result is
                        // then left unassigned instead of being set to an empty list.
                        XElement viewNode = executeResult.ResultXml.Element("Files");
                        if (viewNode != null)
                        {
                            cmdData.Result = fileLoader.CreateListFromXml(viewNode).ToList<FileItem>();
                        }
                    }

                    // This runs on both paths, so failed commands also reach processDataResult
                    // with their errors kept in cmdData.
                    this.processDataResult<List<FileItem>>(cmdData, resultHandler);
                }
            );
        }
    }
}
