using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// The FileBatchController is a Controller for dealing with the FileBatch web services
    /// StartBatch, SaveBatch, CheckForConflicts, MergeConflicts
    /// </summary>
    public class FileBatchController : ControllerBase
    {
        /// <summary>
        /// Create a new FileBatchController with the given ControllerSettings
        /// </summary>
        /// <param name="settings">Controller Settings</param>
        /// <param name="controllerState">The Controller State</param>
        public FileBatchController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        {
        }

        /// <summary>
        /// We are given a simple CreateBatchRequest that has all the information we need but not in an
        /// organized way, we use the info to create a StartBatchRequest which sends it to the server and
        /// we then take the result of that and use it to create a File Batch
        /// </summary>
        /// <param name="createBatchRequest">A Create Batch Request with the Files</param>
        /// <param name="dataResultHandler">A data result handler to take a the resulting FileBatch</param>
        public void CreateBatch(CreateBatchRequest createBatchRequest, DataResultHandler<FileBatch> dataResultHandler)
        {
            // create the start batch request
            var startBatchRequest = new StartBatchRequest { FileCount = createBatchRequest.FileList.Count };
            // Names are XML encoded only for the start request. FileCount still comes from the
            // unencoded request list, so it always equals the number of names sent.
            List<string> fileList = (from file in createBatchRequest.FileList select file.Name)
                .Select(StringHelper.XmlEncode).ToList();
            startBatchRequest.Files = fileList;

            var resourceService = DomainResourceServiceFactory.CreateResourceService(Settings.ServiceSettings);

            resourceService.StartBatchRequest(startBatchRequest, delegate(DataResult<StartBatchResult> startBatchDataResult)
             {
                 // Wrapping the start result carries its errors over. On failure Result stays
                 // unset, and the handler gets the error with no FileBatch.
                 var fileBatchDataResult = new DataResult<FileBatch>(startBatchDataResult);

                 if (fileBatchDataResult.CompletedWithoutErrors)
                 {
                     // start batch returns critical information like the batch id and the file ids,
                     // which are combined with the files of the create batch request
                     StartBatchResult result = startBatchDataResult.Result;
                     // The array is sized by the server's file ids, not the request's files. The
                     // loop below reads the request's FileList at the same index, so the ids must
                     // come back in the order the names were sent. The server must also return no
                     // more ids than files were sent, or the index runs past the end of the list.
                     var fileBatchFiles = new FileBatchFile[result.FileIds.Count];

                     for (int i = 0; i < result.FileIds.Count; i++)
                     {
                        // This is the plain, unencoded name from the request, not the encoded one
                        // sent above.
                        var name = createBatchRequest.FileList[i].Name;
                        var inputStream = createBatchRequest.FileList[i].DataStream;
                        var disposeStream = createBatchRequest.FileList[i].DisposeStream;   
                        var fileId = result.FileIds[i];
                        var preview = createBatchRequest.FileList[i].Preview;

                        // create the file batch file
                        fileBatchFiles[i] = new FileBatchFile(name, inputStream, result.BatchId, fileId, disposeStream, preview);
                     }

                     // create the file batch
                     var fileBatch = new FileBatch(result.BatchId, Settings.ServiceSettings, result.ChunkSize, result.MaxConcurrentUploads, fileBatchFiles);
                     fileBatchDataResult.Result = fileBatch;
                 }

                 // return the result using the dataHandler
                 processDataResult(fileBatchDataResult, dataResultHandler);
             });
        }

        /// <summary>
        /// Save a batch taking the uploaded url names and using them to make changes to the given entity
        /// </summary>
        /// <param name="saveBatchRequest">A Request to Save the batch</param>
        /// <param name="resultHandler">A result handler for when it the command completes</param>
        public void SaveBatch(SaveBatchRequest saveBatchRequest, ResultHandler resultHandler)
        {
            // This command sets the Domain service type explicitly. The conflict command below
            // keeps the Command default.
            var command = new Command("FileBatch.SaveBatch")
            {
                ServiceType = ServiceType.Domain
            };

            // Only the entity id needs converting to a string here. The other values are already
            // strings.
            command.AddParameter("EntityId", saveBatchRequest.EntityId.ToString());
            command.AddParameter("EntityDefName", saveBatchRequest.EntityDef);
            command.AddParameter("BatchId", saveBatchRequest.BatchId);
            command.AddParameter("AttributeName", saveBatchRequest.AttributeName);

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command,
               delegate(ExecuteResult executeResult)
               {
                   var result = new Result(executeResult);
                   processResult(result, resultHandler);
               });
        }

        /// <summary>
        /// Check for Conflicts in the given batch and return each conflicting file name together with
        /// the lock state of the file, if there is one. We have to do this in batch mode because the
        /// entity that is saved as an attribute in the batch may be a different entity def that the entire batch
        /// </summary>
        /// <param name="batchId">A Batch ID</param>
        /// <param name="partitionId">A partition id to request the list of locks from</param>
        /// <param name="entityId">The Entity Id to look for conflicts</param>
        /// <param name="attributeName">The attribute name that we are going to save the batch to</param>
        /// <param name="entityDefName">The Entity Def Name for the entity whose lock we need to look up</param>
        /// <param name="dataResultHandler">A Result handler for what to do when it get's the conflict result back</param>
        public void CheckConflicts(string batchId, long partitionId, long entityId, string attributeName, string entityDefName, DataResultHandler<IEnumerable<Tuple<string,State<EntityLock, EntityLockStateEnum>>>> dataResultHandler)
        {
            var command = new Command("FileBatch.CheckForConflicts");

            command.AddParameter("BatchId", batchId);
            command.AddParameter("PartitionId", partitionId);
            command.AddParameter("EntityId", entityId);
            command.AddParameter("EntityDefName", entityDefName);
            command.AddParameter("AttributeName", attributeName);

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, 
                delegate(ExecuteResult result)
            {
                var dataResult = new DataResult<IEnumerable<Tuple<string, State<EntityLock, EntityLockStateEnum>>>>(result);
                var conflicts = new List<Tuple<string, State<EntityLock, EntityLockStateEnum>>>();

                // did we get all the way through the list of files
                if (dataResult.CompletedWithoutErrors)
                {
                    // Descendants matches FileConflict elements at any depth. When there is no
                    // conflict, the result is an empty list rather than null.
                    foreach (var conflictDesc in result.ResultXml.Descendants("FileConflict"))
                    {
                        // Every FileConflict must carry a Name attribute, or reading Value throws.
                        var name = conflictDesc.Attribute("Name").Value;
                        var conflictState = conflictDesc.Element("State");

                        // A file with no State element keeps a null lock state in its tuple.
                        // Callers must allow for that null.
                        State<EntityLock, EntityLockStateEnum> entityLockState = null;
                        if (conflictState != null)
                        {
                            // create the entity lock state from the given xml element
                            entityLockState = new StateLoader<EntityLock, EntityLockStateEnum>().CreateFromXml(conflictState);
                        }

                        conflicts.Add(new Tuple<string, State<EntityLock, EntityLockStateEnum>>(name, entityLockState));
                    }
                    // The list is only set when the command completed without errors. Otherwise
                    // the handler gets the error with no conflicts.
                    dataResult.Result = conflicts;
                }
                   
                // return the result using the dataHandler 
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Merge conflicts in the given batch, taking a comma separated list of file names
        /// </summary>
        /// <param name="batchId">A Batch ID</param>
        /// <param name="partitionId">A partition id to request the list of locks from</param>
        /// <param name="entityId">The Entity Id to look for conflicts</param>
        /// <param name="attributeName">The attribute name that we are going to save the batch to</param>
        /// <param name="entityDefName">The Entity Def Name for the entity whose lock we need to look up</param>
        /// <param name="mergeFileList">A comma separated list of the file names to merge</param>
        /// <param name="dataResultHandler">A Result handler for what to do when it get's the merge result back</param>
        public void MergeConflicts(string batchId, long partitionId, long entityId, string attributeName, string entityDefName, string mergeFileList, DataResultHandler<EntitySet> dataResultHandler)
        {
            // The comma separated names become MergeFile entries, all with Unlock set to false.
            string mergeListXml = CreateMergeListXml(mergeFileList);

            var entityController = new EntityController(Settings,State);

            // execute the command return the response as entity sets
            entityController.MergeConflicts(batchId, partitionId, entityId, attributeName, entityDefName, mergeListXml, string.Empty, dataResultHandler);
        }

        /// <summary>
        /// Given a list of tuples of file name and unlock flag, create the MergeFiles xml for the command
        /// </summary>
        /// <param name="mergeFileList">List of merge files</param>
        /// <returns>merge files xml</returns>
        public static string CreateMergeListXml(IEnumerable<Tuple<string, bool>> mergeFileList)
        {
            var mergeListXml = new XElement("MergeFiles");
            
            foreach (var mergeFile in mergeFileList)
            {
                // create the xml element for the file
                mergeListXml.Add(new XElement("MergeFile", new XAttribute("FileName", mergeFile.Item1), new XAttribute("Unlock",mergeFile.Item2)));
            }
            // An empty sequence gives just an empty MergeFiles element.
            return mergeListXml.ToString();
        }

        /// <summary>
        /// Given a list of file names, combine them all into a MergeFiles list, all set to unlock false
        /// </summary>
        /// <param name="mergeFileList">List of comma separated file names</param>
        /// <returns>merge files xml</returns>
        public static string CreateMergeListXml(string mergeFileList)
        {
            var mergeListXml = new XElement("MergeFiles");

            // Empty entries are dropped, so "a.txt,,b.txt," yields two names. Spaces are not
            // trimmed, so "a.txt, b.txt" keeps " b.txt" with its leading space. A null string
            // throws.
            var files = mergeFileList.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);

            foreach (var mergeFile in files)
            {
                // create the xml element for the file
                mergeListXml.Add(new XElement("MergeFile", new XAttribute("FileName", mergeFile), new XAttribute("Unlock", false)));
            }
            return mergeListXml.ToString();
        }
    }
}
