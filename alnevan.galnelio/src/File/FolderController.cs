/*
 * Runs folder operations (create, copy, get one, list children, rename, delete, move) by building
 * a DomainFile Command with named parameters. Each command runs on a controller that
 * FileFolderHelper.CreateController picks from the settings, the state and a path. Results arrive
 * through handler callbacks. Single-folder replies use the first Entity element of the result XML,
 * and listings use every Entity element, each turned into a Folder by EntityLoader and then
 * FolderLoader. GetRootFolders asks DomainController for domains and turns each Company domain
 * into a top-level Folder. Copy is refused when the two paths start with different domain
 * segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.file
{
    public class FolderController : ControllerBase
    {
        /// <summary>
        /// Both loaders are shared by every call to processFolderEntity; the entity loader is built
        /// from the session in the settings.
        /// </summary>
        private readonly FolderLoader   _folderLoader;
        private readonly EntityLoader   _entityLoader;

        public FolderController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {
            _folderLoader = new FolderLoader();
            _entityLoader = new EntityLoader(settings.Session);
        }

        public void CreateFolder(string parentFolderPath, string newFolderName, DataResultHandler<Folder> resultHandler)
        {
            var command  = new Command(PlatformFeature.DomainFile, DomainFileCommand.CreateFolder);
            command.AddParameter("FolderName", newFolderName);
            command.AddParameter("ParentFolderName", parentFolderPath);

            // The parent path picks the controller that runs the command. The reply goes through
            // processFolderResponse, so the handler gets no Folder when the response holds no
            // Entity element.
            FileFolderHelper.CreateController(Settings, State, parentFolderPath)
                            .ExecuteCommand(command, (result) => resultHandler(processFolderResponse(result)));
        }

        public void CopyFolder(string sourceFolderName, string destinationFolderName, ResultHandler resultHandler)
        {
            //copying across domains is not supported currently
            if (!sameDomain(sourceFolderName, destinationFolderName))
            {
                // The refusal is reported through the handler rather than thrown, with Result
                // false and error code 7410, and no command is sent.
                var r = new DataResult<bool>();
                r.Errors.Add(new ErrorMessage { Code = 7410, Caption = "Domains not the same", Detail = "When copying directories domains must be the same.", Type = ""});
                r.Result = false;
                resultHandler(r);
                return;
            }

            var command  = new Command(PlatformFeature.DomainFile, DomainFileCommand.CopyFolder);
            command.AddParameter("SourceFolder", sourceFolderName);
            command.AddParameter("DestinationFolder", destinationFolderName);
            // The first backslash-separated segment is taken as the domain, so Dom\Projects\A
            // gives Dom. Unlike the other commands, the controller here is chosen from this domain
            // name rather than from the full path.
            var domainName     = sourceFolderName.Split('\\')[0].Trim('\\');
            FileFolderHelper.CreateController(Settings, State, domainName)
                            .ExecuteCommand(command, (result) => resultHandler(result));
        }

        private bool sameDomain(string sourceFolderName, string destinationFolderName)
        {
            // Compares first segments exactly, with case counted: Dom\A and Dom\B match, but Dom\A
            // and dom\B do not. A path that starts with a backslash yields an empty first segment.
            var sourceDomainName        = sourceFolderName.Split('\\')[0].Trim('\\');
            var destinationDomainName   = destinationFolderName.Split('\\')[0].Trim('\\');

            return sourceDomainName == destinationDomainName;
        }

        public void GetFolder(string folderName, DataResultHandler<Folder> dataResultHandler)
        {
            var command  = new Command(PlatformFeature.DomainFile, DomainFileCommand.GetFolder);
            command.AddParameter("FolderName", folderName);
            FileFolderHelper.CreateController(Settings, State, folderName)
                            .ExecuteCommand(command, (result) => dataResultHandler(processFolderResponse(result)));
        }

        public void GetFolders(string parentFolderName, DataResultHandler<IEnumerable<Folder>> dataResultHandler)
        {
            var command  = new Command(PlatformFeature.DomainFile, DomainFileCommand.GetFolders);
            command.AddParameter("ParentFolderName", parentFolderName);

            
            FileFolderHelper.CreateController(Settings, State, parentFolderName)
                            .ExecuteCommand(command, (executeResult) => 
                                {
                                    // The result carries over executeResult's errors. Folders are
                                    // parsed only when there are none, and every Entity descendant
                                    // at any depth becomes one Folder.
                                    var dataResult = new DataResult<IEnumerable<Folder>>(executeResult);
                                    if (dataResult.CompletedWithoutErrors)
                                    {
                                        var folders = executeResult.ResultXml.Descendants("Entity").ToList();
                                        dataResult.Result = folders.Select(processFolderEntity).ToList();
                                    }
                                    // Hands the result to the caller's handler through the base
                                    // class helper, in the same way as GetRootFolders.
                                    processDataResult(dataResult, dataResultHandler);
                                });

        }

        public void RenameFolder(string sourceFolder, string destinationFolder, ResultHandler resultHandler)
        {
            var command  = new Command(PlatformFeature.DomainFile, DomainFileCommand.RenameFolder);
            command.AddParameter("SourceFolder", sourceFolder);
            command.AddParameter("DestinationFolder", destinationFolder);

            FileFolderHelper.CreateController(Settings, State, sourceFolder)
                            .ExecuteCommand(command, (executeResult) => processResult(executeResult, resultHandler));
        }

        private DataResult<Folder> processFolderResponse(ExecuteResult result)
        {
            // The wrapper carries the execute result's errors. When there are errors, or no Entity
            // element, Result is left unset and the handler still receives the wrapper.
            var dataResult = new DataResult<Folder>(result);

            if (!result.HasErrors)
            {
                // Only the first Entity descendant is used; any further ones in the response are
                // ignored.
                var outputEntityElement = result.ResultXml.Descendants("Entity").FirstOrDefault();
                if (outputEntityElement != null)
                    dataResult.Result = processFolderEntity(outputEntityElement);
            }
            return dataResult;
        }

        internal Folder processFolderEntity(XElement folderElement)
        {
            // The XML is first read into an entity, and that entity is then mapped to a Folder by
            // the folder loader.
            return _folderLoader.CreateFromEntity(_entityLoader.CreateFromXml(folderElement));
        }

        public void DeleteFolder(string fullyQualifiedFolderName, ResultHandler resultHandler)
        {
            var command  = new Command(PlatformFeature.DomainFile, DomainFileCommand.DeleteFolder);
            command.AddParameter("FolderName", fullyQualifiedFolderName);
            // The full folder name is both the command parameter and the value used to pick the
            // controller.
            FileFolderHelper.CreateController(Settings, State, fullyQualifiedFolderName)
                            .ExecuteCommand(command, (executeResult) => processResult(executeResult, resultHandler));
        }

        public void MoveFolder(string sourceFolderName, string destinationFolderName, ResultHandler resultHandler)
        {
            var command  = new Command(PlatformFeature.DomainFile, DomainFileCommand.MoveFolder);
            command.AddParameter("SourceFolder", sourceFolderName);
            command.AddParameter("DestinationFolder", destinationFolderName);
            // The controller is picked from the source path, the same as RenameFolder does.
            FileFolderHelper.CreateController(Settings, State, sourceFolderName)
                            .ExecuteCommand(command, (executeResult) => processResult(executeResult, resultHandler));
        }

        // For the Files module we need to fake our "root nodes", which are actually domains of the type Company.  Nothing will exist
        // in here for the translation of subfolders in a domain project and the like.  That's because in the real Files application
        // domains are presented as root nodes and the Alnevan translation of those entities into folders can be ignored.
        public void GetRootFolders(DataResultHandler<IEnumerable<Folder>> dataResultHandler)
        {
            (new DomainController(Settings, State)).GetDomains(getDomainsDataResult =>
                {
                    // The result carries over the domain call's errors, and folders are built only
                    // when that call completed without errors.
                    var dataResult = new DataResult<IEnumerable<Folder>>(getDomainsDataResult);

                    if (dataResult.CompletedWithoutErrors)
                        dataResult.Result = getDomainsDataResult.Result.Where(domain => domain.Type == DomainType.Company)
                                            .Select(domain => new Folder
                                                                {
                                                                    Name                = domain.Label,
                                                                    PartitionPath       = "",
                                                                    CreatedDateTimeUtc  = domain.CreatedDateTime.ToUniversalTime()
                                                                })
                                            .ToList();

                    processDataResult(dataResult, dataResultHandler);
                });
        }
    }
}
