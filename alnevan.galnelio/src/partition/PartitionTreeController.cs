/*
 * Wraps the partition tree commands: getting the root, children and parent, and finding a
 * partition by id or by path. Each method sends one PlatformFeature.PartitionTree command through
 * a new CommandController that shares Settings and State. In the callback, PartitionTreeItemLoader
 * reads the PartitionTreeItem or PartitionTreeItems element only when the command completed
 * without errors and the element exists. Otherwise Result keeps its default, but processDataResult
 * is reached on every path. Four methods yield a single item and GetChildren yields a list.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.partition.loader;

namespace alnevan.galnelio.partition
{
    public class PartitionTreeController : ControllerBase
    {
        public PartitionTreeController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Sends no parameters, so the root returned depends only on the Settings and State the
        /// command carries.
        /// </summary>
        public void GetRoot(DataResultHandler<PartitionTreeItem> dataHandler)
        {
            Command command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.GetRoot);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<PartitionTreeItem> dataResult = new DataResult<PartitionTreeItem>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionTreeItem");
                    if (xElement != null)
                    {
                        PartitionTreeItemLoader partitionTreeItemLoader = new PartitionTreeItemLoader();
                        dataResult.Result = partitionTreeItemLoader.CreateFromXml(xElement);
                    }
                }
                processDataResult(dataResult, dataHandler);
            });
        }

        /// <summary>
        /// Only parentItem.Id is sent, as PartitionId; no other field of the parent is used. A
        /// missing PartitionTreeItems element leaves Result at its default rather than an empty
        /// list.
        /// </summary>
        public void GetChildren(PartitionTreeItem parentItem, DataResultHandler<List<PartitionTreeItem>> dataHandler)
        {
            Command command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.GetChildren);
            command.AddParameter("PartitionId", parentItem.Id);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<List<PartitionTreeItem>> dataResult = new DataResult<List<PartitionTreeItem>>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionTreeItems");
                    if (xElement != null)
                    {
                        // ToList materializes the loader's sequence so the handler receives a
                        // concrete List.
                        dataResult.Result = new PartitionTreeItemLoader().CreateListFromXml(xElement).ToList();
                    }
                }
                processDataResult(dataResult, dataHandler);
            });
        }

        /// <summary>
        /// Looks a partition up by id and parses the reply exactly as GetRoot does.
        /// </summary>
        public void FindPartition(long partitionId, DataResultHandler<PartitionTreeItem> dataHandler)
        {
            Command command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.FindPartition);
            command.AddParameter("PartitionId", partitionId);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<PartitionTreeItem> dataResult = new DataResult<PartitionTreeItem>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionTreeItem");
                    if (xElement != null)
                    {
                        PartitionTreeItemLoader partitionTreeItemLoader = new PartitionTreeItemLoader();
                        dataResult.Result = partitionTreeItemLoader.CreateFromXml(xElement);
                    }
                }
                processDataResult(dataResult, dataHandler);
            });
        }

        /// <summary>
        /// The path string is sent as given, with no trimming or validation. A path that finds
        /// nothing leaves Result at its default only if the reply lacks the element.
        /// </summary>
        public void FindPartitionByPath(string path, DataResultHandler<PartitionTreeItem> dataHandler)
        {
            Command command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.FindPartitionByPath);
            command.AddParameter("Path", path);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<PartitionTreeItem> dataResult = new DataResult<PartitionTreeItem>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionTreeItem");
                    if (xElement != null)
                    {
                        PartitionTreeItemLoader partitionTreeItemLoader = new PartitionTreeItemLoader();
                        dataResult.Result = partitionTreeItemLoader.CreateFromXml(xElement);
                    }
                }
                processDataResult(dataResult, dataHandler);
            });
        }

        /// <summary>
        /// partitionId names the child; the reply's single PartitionTreeItem is its parent, parsed
        /// as in GetRoot.
        /// </summary>
        public void GetParent(long partitionId, DataResultHandler<PartitionTreeItem> dataHandler)
        {
            Command command = new Command(PlatformFeature.PartitionTree, PartitionTreeCommand.GetParent);
            command.AddParameter("PartitionId", partitionId);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<PartitionTreeItem> dataResult = new DataResult<PartitionTreeItem>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionTreeItem");
                    if (xElement != null)
                    {
                        PartitionTreeItemLoader partitionTreeItemLoader = new PartitionTreeItemLoader();
                        dataResult.Result = partitionTreeItemLoader.CreateFromXml(xElement);
                    }
                }
                processDataResult(dataResult, dataHandler);
            });
        }
    }
}
