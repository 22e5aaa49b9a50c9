/*
 * Wraps the partition feature's server commands for recent partitions, partition info, item lookup
 * and moves, menus and the account's startup partition. Each public method builds a Command with
 * PlatformFeature.Partition and named parameters, then runs it through a fresh CommandController
 * that shares this controller's Settings and State. The result arrives in a callback and is not
 * returned. In most callbacks the ExecuteResult is wrapped in a DataResult, and a named child
 * element of ResultXml is loaded through a matching loader only when the command completed without
 * errors. The DataResult then goes to processDataResult. The item queries share
 * addPartitionItemParameters and executePartitionCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.partition.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.partition
{
    public class PartitionController : ControllerBase
    {
        public PartitionController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        #region Public Methods

        /// <summary>
        /// Sends no parameters. On success the RecentPartitionItems element is passed to the loader
        /// as found, with no null check, and the items are materialized into a List.
        /// </summary>
        public void GetRecentPartitions(DataResultHandler<List<RecentPartitionItem>> resultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetRecentItems);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<List<RecentPartitionItem>> dataResult = new DataResult<List<RecentPartitionItem>>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("RecentPartitionItems");
                    RecentPartitionItemLoader recentPartitionItemLoader = new RecentPartitionItemLoader();
                    dataResult.Result = recentPartitionItemLoader.CreateListFromXml(xElement).ToList();
                }
                processDataResult(dataResult, resultHandler);
            });
        }

        /// <summary>
        /// The keys travel as one string parameter holding an XML list, and the reply is parsed the
        /// same way as in GetRecentPartitions. The caller therefore gets the recent list the server
        /// returns after the save.
        /// </summary>
        public void SaveRecentItems(IEnumerable<PartitionKey> partitionKeys,
            DataResultHandler<List<RecentPartitionItem>> resultHandler)
        {

            Command command = new Command(PlatformFeature.Partition, PartitionCommand.SaveRecentItems);
            var element = new PartitionKeyLoader().CreateListXml(partitionKeys);
            // XmlEncode runs after ToString, so the markup is escaped and carried as a plain
            // string value rather than as nested elements.
            command.AddParameter("PartitionKeys", element.ToString().XmlEncode());
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<List<RecentPartitionItem>> dataResult = new DataResult<List<RecentPartitionItem>>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("RecentPartitionItems");
                    RecentPartitionItemLoader recentPartitionItemLoader = new RecentPartitionItemLoader();
                    dataResult.Result = recentPartitionItemLoader.CreateListFromXml(xElement).ToList();
                }
                processDataResult(dataResult, resultHandler);
            });
        }

        /// <summary>
        /// If the command succeeds but the PartitionInfo element is absent, Result keeps its
        /// default and processDataResult is still called.
        /// </summary>
        public void GetPartitionInfo(long partitionId, DataResultHandler<PartitionInfo> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetInfo);
            command.AddParameter("PartitionId", partitionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<PartitionInfo> dataResult = new DataResult<PartitionInfo>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionInfo");
                    if (xElement != null)
                    {
                        PartitionInfoLoader partitionInfoLoader = new PartitionInfoLoader();
                        dataResult.Result = partitionInfoLoader.CreateFromXml(xElement);
                    }
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// The item is identified by its five fields. IncludeParents is added only when true; when
        /// false it is omitted rather than sent as false.
        /// </summary>
        public void GetPartitionItem(PartitionItem partitionItem, bool includeParents, DataResultHandler<PartitionItemCollection> resultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetItem);
            addPartitionItemParameters(partitionItem, ref command);
            if (includeParents)
                command.AddParameter("IncludeParents", true);
            executePartitionCommand(command, resultHandler);
        }

        /// <summary>
        /// The parent's fields go under the same parameter names as a single item in
        /// GetPartitionItem, with ItemType added to choose which kind of children to list.
        /// </summary>
        public void GetPartitionItems(PartitionItem parent, PartitionItemType itemType, DataResultHandler<PartitionItemCollection> resultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetItems);
            addPartitionItemParameters(parent, ref command);
            command.AddParameter("ItemType", itemType);
            executePartitionCommand(command, resultHandler);
        }

        /// <summary>
        /// Unlike the other commands here, this one sets ServiceType to Gateway. On success the
        /// PartitionKey element is loaded with no null check.
        /// </summary>
        public void GetStartupPartitionForAccount(DataResultHandler<PartitionKey> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetStartupPartitionForAccount)
                {ServiceType = alnevan.galnelio.service.ServiceType.Gateway};
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<PartitionKey> dataResult = new DataResult<PartitionKey>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionKey");
                    PartitionKeyLoader partitionKeyLoader = new PartitionKeyLoader();
                    dataResult.Result = partitionKeyLoader.CreateFromXml(xElement);
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Passes a null app host type, so the overload below sends no AppHostType parameter.
        /// </summary>
        public void GetPartitionMenu(long partitionId, DataResultHandler<Menu> dataResultHandler)
        {
            GetPartitionMenu(partitionId, null, dataResultHandler);
        }

        public void GetPartitionMenu(long partitionId, string appHostType, DataResultHandler<Menu> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.GetMenu);
            command.AddParameter("PartitionId", partitionId);
            // Null and empty strings are both treated as absent, so AppHostType is sent only when
            // it has text.
            if (!String.IsNullOrEmpty(appHostType))
                command.AddParameter("AppHostType", appHostType);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<Menu> dataResult = new DataResult<Menu>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    // A successful reply without a Menu element leaves Result at its default
                    // instead of failing.
                    var xElement = executeResult.ResultXml.Element("Menu");
                    if (xElement != null)
                    {
                        MenuLoader menuLoader = new MenuLoader();
                        dataResult.Result = menuLoader.CreateFromXml(xElement);
                    }
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Source and target are each sent as the same five fields used by
        /// addPartitionItemParameters, prefixed with Source or Target. The raw execute result goes
        /// straight to the caller's handler, with no DataResult wrapping and no processing here.
        /// </summary>
        public void MovePartitionItem(PartitionItem source, PartitionItem target, ExecuteResultHandler executeResultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.MoveItem);
            command.AddParameter("SourceAppName", source.AppName);
            command.AddParameter("SourceEntityDefName", source.EntityDefName);
            command.AddParameter("SourceEntityId", source.EntityId);
            command.AddParameter("SourcePartitionId", source.PartitionId);
            command.AddParameter("SourceType", source.Type);
            command.AddParameter("TargetAppName", target.AppName);
            command.AddParameter("TargetEntityDefName", target.EntityDefName);
            command.AddParameter("TargetEntityId", target.EntityId);
            command.AddParameter("TargetPartitionId", target.PartitionId);
            command.AddParameter("TargetType", target.Type);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResultHandler);
        }

        /// <summary>
        /// Stores partitionId for the account named by domainKey. No data is loaded: processResult
        /// only reports the outcome to resultHandler.
        /// </summary>
        public void SaveLastPartitionForAccount(string domainKey, long partitionId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Partition, PartitionCommand.SaveLastPartitionForAccount);
            command.AddParameter("DomainKey", domainKey);
            command.AddParameter("PartitionId", partitionId);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared by GetPartitionItem and GetPartitionItems, so renaming a parameter here changes
        /// both commands on the wire.
        /// </summary>
        private void addPartitionItemParameters(PartitionItem partitionItem, ref Command command)
        {
            command.AddParameter("AppName", partitionItem.AppName);
            command.AddParameter("EntityDefName", partitionItem.EntityDefName);
            command.AddParameter("EntityId", partitionItem.EntityId);
            command.AddParameter("PartitionId", partitionItem.PartitionId);
            command.AddParameter("Type", partitionItem.Type);
        }

        /// <summary>
        /// Must be called after every parameter has been added, because the command is sent here.
        /// On success the PartitionItems element is loaded into a PartitionItemCollection with no
        /// null check; the collection then goes through processDataResult.
        /// </summary>
        private void executePartitionCommand(Command command, DataResultHandler<PartitionItemCollection> dataResultHandler)
        {
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<PartitionItemCollection> dataResult = new DataResult<PartitionItemCollection>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var xElement = executeResult.ResultXml.Element("PartitionItems");
                    PartitionItemCollectionLoader partitionItemCollectionLoader = new PartitionItemCollectionLoader();
                    dataResult.Result = partitionItemCollectionLoader.CreateFromXml(xElement);
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        #endregion
    }
}
