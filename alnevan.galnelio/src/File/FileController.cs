/*
 * Wraps domain-file server operations for a client. Most methods build a Command with named
 * parameters, run it through a new CommandController built from this controller's Settings and
 * State, and turn the returned XML into domain objects with loader classes before calling the
 * caller's handler. Downloads skip the command layer and use HttpWebRequest or AsyncHttpClient
 * against URIs built by FileHelper. Saving a file is a chain of steps: a synchronous partition
 * lookup, a batch upload, a wait for the batch to reach a final status, and then a query that
 * decides whether to replace, merge or create the file entity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.common;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.net;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.file
{
	public class FileController : ControllerBase
	{
		/// <summary>
		/// Used as the timeout of the synchronous domain-list request in isDomainRootFolder, in
		/// whatever unit ServiceSettings takes.
		/// </summary>
		private const int _domainRootTimeout = 10;
		
		public FileController (ControllerSettings settings, ControllerState controllerState) : base (settings, controllerState)
		{

		}
		
		/// <summary>
		/// On success the handler's Result is a File, a Folder or null, chosen by
		/// convertToStorageObject from the entity type the server returns. On failure Result stays
		/// unset. Unlike the other data methods, this handler is called directly rather than
		/// through processDataResult.
		/// </summary>
		public void QueryStorageSystemObject (string fullyQualifiedObjectName, DataResultHandler<object> dataResultHandler)
		{
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.QueryObject);
			command.AddParameter ("ObjectName", fullyQualifiedObjectName);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				var dataResult = new DataResult<object> (executeResult);
				
				if (dataResult.CompletedWithoutErrors) {
					dataResult.Result = convertToStorageObject (executeResult);
				}
				
				dataResultHandler (dataResult);
			});
		}
		
		/// <summary>
		/// Looks for the first Entity element at any depth in the result XML. If there is none, or
		/// its type is neither File nor Folder, the result is null.
		/// </summary>
		private object convertToStorageObject (ExecuteResult executeResult)
		{	
			var entityElement = executeResult.ResultXml.Descendants ("Entity").FirstOrDefault();
			
			if (entityElement == null) {
				return null;
			}

			var entity = new EntityLoader (Settings. Session).CreateFromXml (entityElement);
			
			switch (entity.EntityType) {
				case EntityType.File: 
					// The File branch does not use the entity loaded above. It reloads from the
					// top-level EntitySet element and takes the first entity there.
					return updateGetFileResult (executeResult);
				case EntityType.Folder: 
					return new FolderLoader ().CreateFromEntity (entity);
				default: return null;
			}
		}
		
		public void DeleteFile (string fullyQualifiedFileName, ResultHandler resultHandler)
		{
			// Public deletes use level 0. SaveFileEntity uses level 1 when it replaces a zero-size
			// file.
			deleteFile (fullyQualifiedFileName, 0, resultHandler);
		}
		
		public void GetMarkup (Guid fileGuid, DataResultHandler<GetMarkupResult> dataResultHandler)
		{
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.GetMarkup);
			command.AddParameter ("FileGuid", fileGuid);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				var dataResult = new DataResult<GetMarkupResult> (executeResult);

				// The GetMarkupResult element must be a direct child of the result root, because
				// Element does not search deeper.
				if (executeResult.CompletedWithoutErrors) {
					var element = executeResult.ResultXml.Element ("GetMarkupResult");
					dataResult.Result = new GetMarkupResultLoader ().CreateFromXml (element);
				}
				
				processDataResult (dataResult, dataResultHandler);
			});
		}
		
		private void deleteFile (string fullyQualifiedFileName, int deleteLevel, ResultHandler resultHandler)
		{	
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.DeleteFile);
			command.AddParameter ("FileName", fullyQualifiedFileName);
			command.AddParameter ("DeleteLevel", deleteLevel);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}
		
		/// <summary>
		/// The destination is a folder name, whereas CopyFile takes a full destination file name.
		/// </summary>
		public void MoveFile (string fullyQualifiedFileName, string destinationFolder, ResultHandler resultHandler)
		{	
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.MoveFile);
			command.AddParameter ("SourceFileName", fullyQualifiedFileName);
			command.AddParameter ("DestinationFolder", destinationFolder);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}
		
		public void CopyFile (string fullyQualifiedFileName, string fullyQualifiedDestinationFileName, ResultHandler resultHandler)
		{	
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.CopyFile);
			command.AddParameter ("SourceFileName", fullyQualifiedFileName);
			command.AddParameter ("DestinationFileName", fullyQualifiedDestinationFileName);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}

		public void RenameFile (string oldFileName, string newFileName, ResultHandler resultHandler)
		{	
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.RenameFile);
			command.AddParameter ("OldFileName", oldFileName);
			command.AddParameter ("NewFileName", newFileName);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}
		
		/// <summary>
		/// Identifies the file by arbitrary key parameters rather than by name. Each dictionary
		/// entry becomes a command parameter with the same name and value, and NewFileName is added
		/// after them.
		/// </summary>
		public void RenameFile (Dictionary<string, string> entityKeyParameters, string newFileName, ResultHandler resultHandler)
		{
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.RenameFile);
			
			foreach (var item in entityKeyParameters) {
				command.AddParameter (item.Key, item.Value);
			}	

			command.AddParameter ("NewFileName", newFileName);

			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}

		public void RenameFolder (Dictionary<string, string> entityKeyParameters, string newFoldername, ResultHandler resultHandler)
		{
			// Each key parameter is copied verbatim, as in the key-based RenameFile. Only the
			// command and the name parameter differ.
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.RenameFolder);
			
			foreach (var item in entityKeyParameters) {
				command.AddParameter (item.Key, item.Value);
			}	

			command.AddParameter ("NewFolderName", newFoldername);

			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}

		
		public void GetFiles (string parentFolderName, DataResultHandler<IEnumerable<File>> dataResultHandler)
		{	
			// Strips leading and trailing backslashes, so "\DID1\Files\" is sent as "DID1\Files".
			// A null name throws before any command is sent.
			parentFolderName = parentFolderName.Trim (new char[] { '\\' });
			
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.GetFiles);
			command.AddParameter ("ParentFolderName", parentFolderName); 
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (result) => {
				var dataResult = new DataResult<IEnumerable<File>> (result);	
				// updateGetFilesResult fills Result only when the command succeeded.
				// processDataResult then delivers the result either way.
				updateGetFilesResult (result, dataResult);
				processDataResult (dataResult, dataResultHandler);
			});
		}
		
		/// <summary>
		/// Builds one File per entity in the EntitySet, keeping the server's order. An empty set
		/// yields an empty list rather than null.
		/// </summary>
		private void updateGetFilesResult (ExecuteResult result, DataResult<IEnumerable<File>> dataResult)
		{
			if (!dataResult.CompletedWithoutErrors) {
				return;
			}
			
			var fileLoader = new FileLoader ();
			
			var esetElement = result.ResultXml.Element ("EntitySet");
			var entitySet = new EntitySetLoader (Settings.ServiceSettings.Session).CreateFromXml (esetElement);

			// update results
			List<File> fileList = new List<File> ();
			foreach (var entity in entitySet.Entities) 	{
				File file = fileLoader.CreateFromEntity (entity);
				fileList.Add (file);
			}
			
			dataResult.Result = fileList;
		}
		
		public void GetFile (string fullyQualifiedFileName, DataResultHandler<File> dataResultHandler)
		{
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.GetFile);
			// Same trimming as GetFiles, so "\DID1\Files\a.txt" is sent as "DID1\Files\a.txt".
			fullyQualifiedFileName = fullyQualifiedFileName.Trim('\\');
			
			command.AddParameter ("FileName", fullyQualifiedFileName);
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (result) => {
				var dataResult = new DataResult<File> (result);
				updateGetFileResult (result, dataResult);
				processDataResult (dataResult, dataResultHandler);
			});
		}
		
		public void GetFileItem(long fileId, DataResultHandler<FileItem> dataResultHandler)
		{
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.GetFileItem);
			command.AddParameter ("FileId", fileId.ToString());
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (result) => {
				var dataResult = new DataResult<FileItem> (result);
				
				if(result.CompletedWithoutErrors) 
				{
					// The File element must be a direct child of the result root.
					var fElement = result.ResultXml.Element("File");
					var fileItem = new FileItemLoader (Settings.Session). CreateFromXml(fElement);
					dataResult.Result = fileItem;
				}
				
				processDataResult (dataResult, dataResultHandler);
			});
		}
	
		
		/// <summary>
		/// Leaves Result unset when the command failed or the EntitySet element is absent.
		/// Otherwise it converts only the first entity, so the set is expected to hold at least
		/// one.
		/// </summary>
		private void updateGetFileResult (ExecuteResult result, DataResult<File> dataResult)
		{
			if (!dataResult.CompletedWithoutErrors) {
				return;
			}
			
			var fileLoader = new FileLoader ();
			
			var esetElement = result.ResultXml.Element ("EntitySet");
			if(esetElement == null) {
				return;
			}
			var entitySet = new EntitySetLoader (Settings.ServiceSettings.Session).CreateFromXml (esetElement);
			dataResult.Result = fileLoader.CreateFromEntity (entitySet.Entities [0]);
		}
		
		/// <summary>
		/// Overload used by convertToStorageObject, which has already checked success. It returns
		/// null when the EntitySet element is missing.
		/// </summary>
		private File updateGetFileResult (ExecuteResult result)
		{
			var fileLoader = new FileLoader ();
			
			var esetElement = result.ResultXml.Element ("EntitySet");
			if(esetElement == null) {
				return null;
			}
			var entitySet = new EntitySetLoader (Settings.ServiceSettings.Session).CreateFromXml (esetElement);
			
			return fileLoader.CreateFromEntity (entitySet.Entities [0]);
		}

		/// <summary>
		/// Issues an asynchronous GET for the file's binary content. The handler receives the
		/// response stream, or a connection error from webRequestResponseHandler.
		/// </summary>
		public void GetFileStream (FileItem fileItem, DataResultHandler<Stream> dataResultHandler)
		{	
			string binaryUri = FileHelper.CreateBinaryUri (fileItem, Settings.Session);
			var request = (HttpWebRequest)WebRequest.Create (binaryUri);
			request.BeginGetResponse(result => {
				
				var dataResult = new DataResult<Stream> ();
				
				// A callback whose IAsyncResult reports not completed passes the result on with no
				// Result and no added error.
				if (!result.IsCompleted) {
					processDataResult (dataResult, dataResultHandler);
					return;
				}
				
				webRequestResponseHandler (request, result, dataResult, dataResultHandler);
			}, null);
		}
		
		public void GetFileChunk (FileItem fileItem, int startPosition, DataResultHandler<Stream> dataResultHandler)
		{
			string cUrl = string.Empty;
			
			// A positive VersionId selects the versioned chunk URI. Zero or a negative value
			// selects the zip chunk URI. startPosition is passed to either builder.
			if (fileItem.VersionId > 0) {
			cUrl = FileHelper.CreateDownloadChunkUri (fileItem, Settings.Session, startPosition);
			} else {
			cUrl = FileHelper.CreateDownloadZipChunkUri (fileItem, Settings.Session, startPosition);
			}
			var request = (HttpWebRequest)WebRequest.Create (cUrl);
			request.BeginGetResponse(result => {
				
				var dataResult = new DataResult<Stream> ();

				if (!result.IsCompleted) {
					processDataResult (dataResult, dataResultHandler);
					return;
				}
				
				webRequestResponseHandler (request, result, dataResult, dataResultHandler);
			}, null);
		}
		
		/// <summary>
		/// POSTs resourcesId as the request body to a URI built from resourceName, then parses the
		/// response body as FileItem XML with a loader that has no session. When
		/// ServiceBase.DefaultHandler is set, every handler call is dispatched through it;
		/// otherwise the handler runs on the HTTP callback.
		/// </summary>
		public void GetZipDownloadFile(string resourcesId, string resourceName, DataResultHandler<FileItem> dataResultHandler)
		{
			var zipDownloadUri = FileHelper.CreateDownloadZipUri (resourceName, Settings.Session);
			
			var httpClient = new AsyncHttpClient (ThreadingType.Asynchronous, Settings.ServiceSettings.Timeout, null);
			
			httpClient.Post (zipDownloadUri, resourcesId, (result, elapsed, responseSize) => {
			
				// A success with an empty body takes the failure branch. The handler then gets a
				// result built from the HTTP result, with no FileItem.
				if (result.CompletedWithoutErrors && !string.IsNullOrEmpty (result.Result)) {
					
					// XElement.Parse throws on a body that is not well-formed XML. Nothing here
					// catches that.
					FileItem fileItem = new FileItemLoader (null).CreateFromXml (XElement.Parse (result.Result));
					
					if (ServiceBase.DefaultHandler != null) {
						
						ServiceBase.DefaultHandler (() => {
							dataResultHandler (new DataResult<FileItem> (fileItem));
						});
						
						return;	
					} 
					
					dataResultHandler (new DataResult<FileItem> (fileItem));
				} 
				else {
					
					var failureResult = new DataResult<FileItem> (result);
						
					if (ServiceBase.DefaultHandler != null) {
						
						ServiceBase.DefaultHandler (() => {
							dataResultHandler (failureResult);
						});
						
						return;	
					}
					 	
					dataResultHandler (failureResult);
				}
			});
		}
		
		private void webRequestResponseHandler (WebRequest request, IAsyncResult webRequestResult, DataResult<Stream> dataResult, DataResultHandler<Stream> dataResultHandler)
		{
			// An HTTP error or network failure reaches the handler as an error, with Result
			// unset. The caller owns the returned response stream.
			try {
				var response = request.EndGetResponse (webRequestResult);				
				// Only WebException is caught, so any other exception from EndGetResponse
				// propagates out of the callback.
				dataResult.Result = response.GetResponseStream ();
			} catch (WebException ex) {
				dataResult.AddError (new ConnectionErrorMessage ("Connection Error", ex.Message));
			}
			processDataResult (dataResult, dataResultHandler);
		}
		
 		// qualifiedPath like "DID1\Files\abc"
		private static bool parseFullPath(string qualifiedPath, out string domainName, out string path)
		{
			// Example: "DID1\Files\abc" splits into "DID1", "Files" and "abc". domainName becomes
			// "DID1", and path is the substring after the first five characters, "\Files\abc". A
			// lone "DID1" gives path "\". Input must not start with a backslash, or domainName
			// comes out empty.
			domainName = string.Empty;
			path = string.Empty;
			
			var parts = qualifiedPath.Split(new string[] {"\\"}, StringSplitOptions.None);
			var count = parts.Count();
			if (count == 0) {
				return false;
			}
			
			domainName = parts[0];
			
			if(count == 1)
				path = @"\";
			else
				path = qualifiedPath.Substring((@"\" + domainName).Length);
			
			return true;
		}
		
		// qualifiedPath like "DID1\Files\abc\file.txt"
		private static bool parseDomainPathAndFilename(string qualifiedPath, out string domainName, out string path, out string filename)
		{
			// Example: "DID1\Files\abc\file.txt" gives domainPath "\Files\abc\file.txt". The last
			// backslash then splits it into path "\Files\abc" and filename "file.txt". For a lone
			// "DID1", domainPath "\" splits into path "" and filename "".
			domainName = string.Empty;
			path = string.Empty;
			filename = string.Empty;

			var domainPath = string.Empty;
			if (!parseFullPath(qualifiedPath, out domainName, out domainPath)) {
				return false;
			}
			
			var index = domainPath.LastIndexOf(@"\");
			if (index == -1) {
				path = @"";
				filename = @domainPath;
				return true;
			}
			
			path = domainPath.Substring(0, index);
			filename = domainPath.Substring(index + @"\".Length);

			return true;
		}
	
		public void SaveFile (string folderName, string fileName, Stream binaryDataStream, ResultHandler resultHandler)
		{
			// Runs synchronously, so an unknown folder throws here before any upload starts.
			var partition = getFolderPartition(folderName);
			if (!partition.HasValue) {
				throw new Exception("Invalid folderName: " + folderName);
			}
			
			string domainName = string.Empty;
			string path = string.Empty;
			string name = string.Empty;
			// Only domainName from this parse is used: it picks the session instance for the
			// upload. The boolean result is ignored.
			parseDomainPathAndFilename(folderName, out domainName, out path, out name);
			
			var sessionInstance = FileFolderHelper.CreateSessionInstance(Settings.ServiceSettings.Session, domainName);
			var uploadBatchRequest = new CreateBatchRequest();
			uploadBatchRequest.AddFile(fileName, binaryDataStream, true);
			
			// The batch controller runs synchronously, under a session bound to the folder's
			// domain.
			var batchController = new FileBatchController(new ControllerSettings(new ServiceSettings(sessionInstance, ThreadingType.Synchronous)), State);

			batchController.CreateBatch(uploadBatchRequest, new DataResultHandler<FileBatch>((result) => {
				// A batch the server did not start has no FileBatch; the caller gets its errors.
				if (!result.CompletedWithoutErrors) {
					processResult(new Result(result), resultHandler);
					return;
				}
				// The handler is attached before StartUploads, so status changes raised during the
				// upload reach it. Statuses other than the three below are ignored, and the
				// caller's handler is called only at a final status.
				result.Result.BatchStatusUpdated += (sender, e) => {
					var r = new Result(result);
					switch(e.Status)
					{
						case FileBatchStatus.Cancelled:
						case FileBatchStatus.Error:
							// Cancelled and Error are reported with the same generic message,
							// added to a Result copied from the batch-creation result.
							r.AddError(new alnevan.galnelio.message.ErrorMessage("Batch Upload Failed"));
							processResult(r, resultHandler);
							break;
						case FileBatchStatus.Complete:
							// The batch holds only the single file added above, so First is that
							// file.
							SaveFileEntity(folderName, result.Result.AllFiles.First(), result.Result.BatchId, partition.Value, resultHandler);
							break;
					}
				};
				result.Result.StartUploads();
			}));
		}

		public void SaveFile (string folderName, string fileName, byte[] binaryData, ResultHandler resultHandler)
		{
			// Wraps the bytes in a MemoryStream and takes the stream path.
			SaveFile (folderName, fileName, new MemoryStream (binaryData), resultHandler);
		}
		
		public void SaveFileEntity (string folderName, FileBatchFile file, string batchId, long partitionId, ResultHandler createResultHandler)
		{
			// are we updating an existing file?
			// Server paths use backslashes whatever the client platform.
			var fullyQualifiedFileName = folderName.TrimEnd('\\') + @"\" + file.FileName;
			// Three outcomes follow. An existing zero-size file is deleted and recreated with its
			// version id. An existing non-empty file goes to a merge. Anything else, including a
			// failed query with no Result, creates a new entity with version 0.
			QueryStorageSystemObject(fullyQualifiedFileName, (result) =>
			{			
				var entityController = new EntityController(Settings, State);
				if(result.Result != null)
				{
					// A zero size file is treated like a deleted file
					var galnelioFile = result.Result as File;
					if (galnelioFile != null && galnelioFile.FileItem != null) 
					{	
						if (galnelioFile.FileItem.Size == 0)
						{
							// Delete level 1 is used here. The new entity then carries the old
							// file's VersionId so it continues that file's versioning.
							deleteFile(fullyQualifiedFileName, 1, r =>
							           {
								if (r.CompletedWithoutErrors) {
									saveFileEntity(file, batchId, partitionId, galnelioFile.FileItem.VersionId, createResultHandler);
								} else {
									var rr = new Result();
									rr.AddError(new alnevan.galnelio.message.ErrorMessage("delete file error."));
									createResultHandler(rr);
								}
							});
						}
						else
						{
							// Builds a one-entry merge list holding the uploaded file name with a
							// true flag. The merge call's result goes straight to the caller's
							// handler.
							var conflictsXml = FileBatchController.CreateMergeListXml(new Tuple<string, bool>[] { new Tuple<string, bool>(file.FileName, true) });
							entityController.MergeConflicts (batchId, partitionId, 0L, "Attachment", "alnevan_FileManager.File", conflictsXml, string.Empty, (r)=>{
									createResultHandler(r);
							});
						}
					}
					else
					{
						// Reached when the object found is not a File with a FileItem, for example
						// a Folder.
						saveFileEntity(file, batchId, partitionId, createResultHandler);
					}
				}
				else
				{
					saveFileEntity(file, batchId, partitionId, createResultHandler);
				}
			});
		}
		
		
		public static byte[] GetBytesFromChunk (FileChunk chunk)
		{
			// Null or empty content yields null rather than an empty array. Content that is not
			// valid Base64 throws FormatException.
			if (!string.IsNullOrEmpty (chunk.Content)) {
				return Convert.FromBase64String (chunk.Content);
			}
			
			return null;
		}
		
		public void LockFile (string fullyQualifiedFileName, string lockToken, ResultHandler resultHandler)
		{
			// Unlock sends the same two parameters, so callers need to keep the lock token they
			// used here.
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.ResourceLockFile);
			command.AddParameter ("FileName", fullyQualifiedFileName);
			command.AddParameter ("LockToken", lockToken);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}
		
		public void UnlockFile (string fullyQualifiedFileName, string lockToken, ResultHandler resultHandler)
		{	
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.ResourceUnlockFile);
			command.AddParameter ("FileName", fullyQualifiedFileName);
			command.AddParameter ("LockToken", lockToken);
			
			var controller = new CommandController (Settings, State);
			controller.ExecuteCommand (command, (executeResult) => {
				processResult (executeResult, resultHandler);
			});
		}
		
		private FileChunk getFileChunkFromString(string str)
		{
			var element = XElement.Parse(str);
			// The outer element's text is itself escaped XML, so the string is parsed twice. For
			// example, "<r>&lt;Chunk/&gt;</r>" yields the inner Chunk element.
			element = XElement.Parse(element.Value);
			
			var fileLoader = new FileChunkLoader();
			var fileChunk = fileLoader.CreateFromXml(element);
			return fileChunk;

		}
		
		/// <summary>
		/// Builds a new File entity in the given partition. Name and Size come from the uploaded
		/// batch file, and both timestamps are set to the current UTC time. The Attachment is the
		/// uploaded batch file as a FileItem, carrying versionId, which is 0 for a new file.
		/// </summary>
		private void saveFileEntity (FileBatchFile file, string batchId, long partitionId, long versionId, ResultHandler createResultHandler)
		{	
			var entityController = new EntityController (Settings, State);
			var entity = new Entity {
				Key = { 
					PartitionId = partitionId,
				},
				EntityDef = "alnevan_FileManager.File"
			};
			
			entity.AddAttribute ("Name", EntityAttributeDataType.Text, file.FileName);
			entity.AddAttribute ("Size", EntityAttributeDataType.Integer, file.Size);
			entity.AddAttribute ("OriginallyUploaded", EntityAttributeDataType.DateTime, DateTime.UtcNow);
			entity.AddAttribute ("DateModified", EntityAttributeDataType.DateTime, DateTime.UtcNow);
			
			var fileItem = FileHelper.ConvertFileBatchFileToFileItem (Settings.Session, file, batchId);
			fileItem.VersionId = versionId;
			entity.SetValueFile ("Attachment", fileItem);
			// Saving is asynchronous; its result is passed to the caller's handler through
			// processResult.
			entityController.SaveEntity (entity, saveEntityResult =>
			{
				processResult (saveEntityResult, createResultHandler);
			});
		}
		
		private void saveFileEntity (FileBatchFile file, string batchId, long partitionId, ResultHandler createResultHandler)
		{
			// Version 0 marks a new file rather than a replacement.
			saveFileEntity(file, batchId, partitionId, 0, createResultHandler);
		}
		
		private long? getFolderPartition (string folderName)
		{
			// A domain root folder maps to partition 0 without asking the server.
			if(isDomainRootFolder(folderName))
				return 0;
			
			long? returnValue = null;
			var command = new Command (PlatformFeature.DomainFile, DomainFileCommand.GetFolderPartition);
			command.AddParameter ("FolderName", folderName);
			
			// forceSynchronous is important here. Any process of checking the folder partition must wait for this to complete before proceeding.
			var controller = new CommandController (new ControllerSettings(new ServiceSettings(Settings.ServiceSettings, ThreadingType.Synchronous)), State);
			// The lambda assigns returnValue before ExecuteCommand returns, because the controller
			// is synchronous. That is why returnValue can be returned directly below.
			controller.ExecuteCommand (command, result => {
				
				// PartitionId is searched at any depth. If it is absent, the result is null and
				// SaveFile throws. A non-numeric value makes long.Parse throw.
				var element = result.ResultXml.Descendants ("PartitionId").FirstOrDefault ();
				
				if (element == null) {
					returnValue = null;
					return;
				}
				
				returnValue = long.Parse (element.Value);
			});
			
			return returnValue;
		}
		
		private bool isDomainRootFolder(string folderName)
		{
			// After trimming, "\DID1\" becomes "DID1" and matches a domain labelled "DID1".
			// "DID1\Files" matches no label. The comparison is ordinal and case-sensitive.
			folderName = folderName.Trim(new char[] { '\\' });
			bool returnValue = false;
			
			// Uses the short _domainRootTimeout. The synchronous call lets returnValue be read
			// right after GetDomains returns.
			var controller = new DomainController(new ControllerSettings(new ServiceSettings(Settings.ServiceSettings, ThreadingType.Synchronous, null, _domainRootTimeout)), State);
			controller.GetDomains( result => {
			returnValue
				= result.Result.FirstOrDefault (domain => domain.Label == folderName) != null;
			});
			
			return returnValue;
		}

	}
}
