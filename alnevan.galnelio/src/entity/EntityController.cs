/*
 * Translates entity operations into server requests and delivers the answers through handlers
 * supplied by the caller. Most methods build a command for the Entity feature, attach named
 * parameters, run it on a new CommandController made from the inherited Settings and State, and
 * use a callback to process the reply. Read commands wrap the ExecuteResult in a DataResult, fill
 * Result from one named XML element only when the call completed without errors, and pass it to
 * processDataResult. Delete, lock, move and similar actions pass the raw ExecuteResult straight to
 * the caller's handler. Saves go through an ApiServiceRequest on the domain service, and reads by
 * id go through DataSourceController; every method is void and reports through its handler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.common.loader;
using alnevan.galnelio.condition;
using alnevan.galnelio.data;
using alnevan.galnelio.data.builder;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.@file;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.partition;
using alnevan.galnelio.portableview;
using alnevan.galnelio.portableview.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.@get;
using alnevan.galnelio.service.save;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Has no fields of its own. Each call builds its helpers from the Settings and State it
    /// inherits, so calls share nothing except what those two objects carry.
    /// </summary>
    public class EntityController : controller.ControllerBase
    {
        /// <summary>
        /// Passes both arguments to the base class and does nothing else, so any state a method
        /// uses comes from these two objects.
        /// </summary>
        public EntityController(controller.ControllerSettings settings, controller.ControllerState controllerState) : base(settings, controllerState)
        {
            
        }

        /// <summary>
        /// Asks the server to copy one entity into the partition described by targetItem. The
        /// target's PartitionId, EntityDefName and AppName are sent next to the source id,
        /// definition and data source, and the caller's extra pairs are added after them. A null
        /// targetItem or a null parameters sequence throws before any command is sent.
        /// </summary>
        public void CopyToPartition(long entityId, string entityDefName, string sourceDataSource, PartitionItem targetItem,
            IEnumerable<CommandParameterPair> parameters, ExecuteResultHandler executeResultHandler)
        {
            // The command is identified by the Entity feature plus the CopyToPartition operation.
            // Parameters added below travel as named values, and the key spellings must match what
            // the server reads.
            command.Command copyCommand = new command.Command(PlatformFeature.Entity,
                EntityCommand.CopyToPartition);
            copyCommand.AddParameter("EntityId", entityId);
            copyCommand.AddParameter("EntityDefName", entityDefName);
            copyCommand.AddParameter("SourceDataSource", sourceDataSource);
            copyCommand.AddParameter("TargetPartitionId", targetItem.PartitionId);
            copyCommand.AddParameter("TargetEntityDefName", targetItem.EntityDefName);
            copyCommand.AddParameter("AppName", targetItem.AppName);

            // Extra pairs are added in enumeration order after the six fixed parameters. Whatever
            // AddParameter does with a key that is already present also applies when a caller
            // repeats a fixed name here.
            foreach (CommandParameterPair parameter in parameters)
            {
                copyCommand.AddParameter(parameter.Key, parameter.Value);
            }

            // Unlike most methods here, the caller's ExecuteResultHandler is passed straight to
            // ExecuteCommand instead of being wrapped in a callback.
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(copyCommand, executeResultHandler);
        }

        /// <summary>
        /// Deletes a single entity. Its partition and id come from entity.Key, and no entity
        /// definition name is sent, unlike the deactivate, restore and lock commands.
        /// </summary>
        public void DeleteEntity(Entity entity, string appName, ResultHandler resultHandler)
        {
            command.Command deleteEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.DeleteEntity);
            deleteEntityCommand.AddParameter("PartitionId", entity.Key.PartitionId);
            deleteEntityCommand.AddParameter("EntityId", entity.Key.Id);
            deleteEntityCommand.AddParameter("AppName", appName);

            CommandController commandController = new CommandController(Settings, State);
            // The callback only forwards the ExecuteResult to the caller's handler. Nothing is
            // parsed, so any outcome, success or failure, reaches resultHandler unchanged.
            commandController.ExecuteCommand(deleteEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Batch form of DeleteEntity. entitiesId is sent as one string under "EntitiesId" instead
        /// of a single "EntityId", and everything is scoped to the one partitionId given. The
        /// string's format is passed through as is and is not checked here.
        /// </summary>
        public void DeleteEntity(string entitiesId, long partitionId, string appName, ResultHandler resultHandler)
        {
            command.Command deleteEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.DeleteEntity);
            deleteEntityCommand.AddParameter("PartitionId", partitionId);
            deleteEntityCommand.AddParameter("EntitiesId", entitiesId);
            deleteEntityCommand.AddParameter("AppName", appName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(deleteEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Deactivates one entity. deactivateReferenceLinks defaults to true and is always sent, so
        /// callers who want links left untouched must pass false explicitly.
        /// </summary>
        public void DeactivateEntity(Entity entity, ResultHandler resultHandler, bool deactivateReferenceLinks = true)
        {
            command.Command deactivateEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.DeactivateEntity);
            deactivateEntityCommand.AddParameter("PartitionId", entity.Key.PartitionId);
            deactivateEntityCommand.AddParameter("EntityId", entity.Key.Id);
            deactivateEntityCommand.AddParameter("EntityDefName", entity.EntityDef);
            // Only this overload sends "DeactivateReferenceLinks". The batch and key-based
            // overloads omit it and leave the choice to the server.
            deactivateEntityCommand.AddParameter("DeactivateReferenceLinks", deactivateReferenceLinks);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(deactivateEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Batch deactivation of the ids in entitiesId within one partition and definition, with
        /// the same pass-through callback as the single-entity form.
        /// </summary>
        public void DeactivateEntity(string entitiesId, long partitionId, string entityDefName, ResultHandler resultHandler)
        {
            command.Command deactivateEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.DeactivateEntity);
            deactivateEntityCommand.AddParameter("EntitiesId", entitiesId);
            deactivateEntityCommand.AddParameter("PartitionId", partitionId);
            deactivateEntityCommand.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(deactivateEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Works from a bare EntityKey and definition name, so the caller needs no loaded Entity.
        /// It builds the same three parameters as the Entity overload but never sends the
        /// reference-link flag.
        /// </summary>
        public void DeactivateEntity(EntityKey entityKey, string entityDef, object userState, ResultHandler resultHandler)
        {
            command.Command deactivateEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.DeactivateEntity);
            deactivateEntityCommand.AddParameter("PartitionId", entityKey.PartitionId);
            deactivateEntityCommand.AddParameter("EntityId", entityKey.Id);
            deactivateEntityCommand.AddParameter("EntityDefName", entityDef);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(deactivateEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Restores an entity using the same partition, id and definition triple as deactivation.
        /// The handler receives the unparsed ExecuteResult.
        /// </summary>
        public void RestoreEntity(Entity entity, ResultHandler resultHandler)
        {
            command.Command restoreEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.RestoreEntity);
            restoreEntityCommand.AddParameter("PartitionId", entity.Key.PartitionId);
            restoreEntityCommand.AddParameter("EntityId", entity.Key.Id);
            restoreEntityCommand.AddParameter("EntityDefName", entity.EntityDef);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(restoreEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler.Invoke(executeResult);
            });
        }

        /// <summary>
        /// Activates one entity without the "AllowActivateWithInactives" parameter, so the server's
        /// default for inactive partitions applies.
        /// </summary>
        public void ActivateEntity(Entity entity, ResultHandler resultHandler)
        {
            command.Command activateEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.ActivateEntity);
            activateEntityCommand.AddParameter("PartitionId", entity.Key.PartitionId);
            activateEntityCommand.AddParameter("EntityId", entity.Key.Id);
            activateEntityCommand.AddParameter("EntityDefName", entity.EntityDef);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(activateEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler.Invoke(executeResult);
            });
        }

        public void ActivateEntity(Entity entity, bool allowInactivePartitions, ResultHandler resultHandler)
        {
            command.Command activateEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.ActivateEntity);
            activateEntityCommand.AddParameter("PartitionId", entity.Key.PartitionId);
            activateEntityCommand.AddParameter("EntityId", entity.Key.Id);
            activateEntityCommand.AddParameter("EntityDefName", entity.EntityDef);
            // The caller's allowInactivePartitions is sent under the key
            // "AllowActivateWithInactives". The names differ, and the key string is what the
            // server sees.
            activateEntityCommand.AddParameter("AllowActivateWithInactives", allowInactivePartitions);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(activateEntityCommand, delegate(ExecuteResult executeResult)
            {
                resultHandler.Invoke(executeResult);
            });
        }

        /// <summary>
        /// Retrieves a list of strings containing the possible PortableViewNames of the entity with the given entityId.
        /// </summary>
        /// <param name="entityKey">Key of the entity for which you wish to retrieve the PortableView names.</param>
        /// <param name="resultHandler"></param>
        public void GetEntityPortableViewNames(EntityKey entityKey, DataResultHandler<IEnumerable<StringValue>> resultHandler)
        {
            // Only the entity id is sent, with no partition or definition name, so the lookup
            // depends on the id alone.
            command.Command getCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetEntityPortableViewNames);
            getCommand.AddParameter("EntityId", entityKey.Id);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<IEnumerable<StringValue>> result = new DataResult<IEnumerable<StringValue>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    var loader = new StringValueLoader();
                    // On success, the list is read from the "Values" child of the result XML. The
                    // loader receives whatever Element returns, which is null when that child is
                    // missing.
                    result.Result = loader.CreateListFromXml(executeResult.ResultXml.Element("Values"));
                }
                processDataResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Lists portable view information for an application's entity definition within one
        /// partition. It returns PortableViewInfo objects instead of the plain strings that
        /// GetEntityPortableViewNames produces.
        /// </summary>
        public void GetAppEntityDefPortableViewNames(string appName, string entityDefName, long partitionId, DataResultHandler<IEnumerable<PortableViewInfo>> resultHandler)
        {
            command.Command getCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetAppEntityDefPortableViewNames);
            getCommand.AddParameter("AppName", appName);
            getCommand.AddParameter("EntityDefName", entityDefName);
            getCommand.AddParameter("PartitionId", partitionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<IEnumerable<PortableViewInfo>> result = new DataResult<IEnumerable<PortableViewInfo>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    PortableViewInfoLoader loader = new PortableViewInfoLoader();
                    // Parsed from the "PortableViewInfos" element, and only when the command
                    // completed without errors. On failure Result stays unset and
                    // processDataResult still runs.
                    result.Result = loader.CreateListFromXml(executeResult.ResultXml.Element("PortableViewInfos"));
                }
                processDataResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Gets the PortableView for the entity as a AlnevanFile.
        /// </summary>
        /// <param name="partitionId"></param>
        /// <param name="entityId"></param>
        /// <param name="entityViewName"></param>
        /// <param name="reportName"></param>
        /// <param name="resultHandler"></param>
        public void GetAlnevanFileForEntityPortableView(long partitionId, long entityId, string entityViewName, string reportName, DataResultHandler<AlnevanFile> resultHandler)
        {
            command.Command getCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetAlnevanFileForEntityPortableView);
            getCommand.AddParameter("EntityId", entityId);
            getCommand.AddParameter("EntityView", entityViewName);
            // reportName is optional. Null or empty leaves "ReportName" out of the command
            // completely instead of sending an empty value.
            if (!string.IsNullOrEmpty(reportName))
            {
                getCommand.AddParameter("ReportName", reportName);
            }
            // PartitionId is added last. Parameters are named, so the order only matters if the
            // command keeps it.
            getCommand.AddParameter("PartitionId", partitionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<AlnevanFile> result = new DataResult<AlnevanFile>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    // The file loader takes the session from Settings, unlike the definition
                    // loaders in this class, which are built without arguments.
                    AlnevanFileLoader loader = new AlnevanFileLoader(Settings.Session);
                    XElement alnevanFileXml = executeResult.ResultXml.Element("AlnevanFile");
                    // On success without a "AlnevanFile" element, Result stays unset and the
                    // handler still runs.
                    if (alnevanFileXml != null)
                    {
                        result.Result = loader.CreateFromXml(alnevanFileXml);
                    }
                }
                processDataResult(result, resultHandler);
            });
        }
        #region GetEntityDef
        /// <summary>
        /// Fetches one entity definition by name. includeLookups is always sent, as true or false,
        /// so the server never falls back to a default for it.
        /// </summary>
        public void GetEntityDef(string entityDefName, bool includeLookups, DataResultHandler<EntityDef> resultHandler)
        {
            command.Command getCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetEntityDef);
            getCommand.AddParameter("EntityDefName", entityDefName);
            getCommand.AddParameter("IncludeLookups", includeLookups);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<EntityDef> result = new DataResult<EntityDef>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    EntityDefLoader loader = new EntityDefLoader();
                    // The definition is built from the "EntityDef" child, and only after a result
                    // without errors.
                    result.Result = loader.CreateFromXml(executeResult.ResultXml.Element("EntityDef"));
                }
                processDataResult(result, resultHandler);
            });
        }
        #endregion
        #region GetEntityDefAttributes
        /// <summary>
        /// Gets the EntityDefAttributes of the EntityDef with the given EntityDefVersionId along with their values.
        /// </summary>
        /// <param name="entityDefVersionId"></param>
        /// <param name="resultHandler"></param>
        public void GetEntityDefAttributes(long entityDefVersionId, DataResultHandler<IEnumerable<EntityDefAttribute>> resultHandler)
        {
            // This overload finds the definition by version id instead of by name and sends only
            // that one parameter.
            command.Command getCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetEntityDefAttributes);
            getCommand.AddParameter("EntityDefVersionId", entityDefVersionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<IEnumerable<EntityDefAttribute>> result = new DataResult<IEnumerable<EntityDefAttribute>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    EntityDefAttributeLoader loader = new EntityDefAttributeLoader();
                    // Every "Attributes" element at any depth becomes one EntityDefAttribute.
                    // Select is lazy, so the XML is parsed again each time the handler or later
                    // code enumerates Result, and no parsing happens until then.
                    result.Result = executeResult.ResultXml.Descendants("Attributes").Select(loader.CreateFromXml);
                }
                processDataResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Gets the <see cref="EntityDefAttribute"/>s of the EntityDef with the given entityDefName all at once.
        /// </summary>
        /// <param name="entityDefName">The name of the entityDef to retrieve the Attributes of.</param>
        /// <param name="resultHandler">A resultHandler that will contain the resulting <see cref="EntityDefAttribute"/>s.</param>
        public void GetEntityDefAttributes(string entityDefName, DataResultHandler<IEnumerable<EntityDefAttribute>> resultHandler)
        {
            // Fetches all attributes of the named definition in one call. The reply is read with a
            // different shape from the version-id overload: a container element holding
            // "Attribute" children.
            command.Command getCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetEntityDefAttributes);
            getCommand.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<IEnumerable<EntityDefAttribute>> result = new DataResult<IEnumerable<EntityDefAttribute>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    EntityDefAttributeLoader loader = new EntityDefAttributeLoader();
                    // Only the first "EntityDefAttributes" element in the reply is used. Any later
                    // ones are ignored.
                    var entityDefAttributesEl = executeResult.ResultXml.Descendants("EntityDefAttributes").FirstOrDefault();
                    // If the container is missing, Result stays unset even on success, and the
                    // handler still runs.
                    if (entityDefAttributesEl != null)
                    {
                        IEnumerable<XElement> entityDefAttributes = entityDefAttributesEl.Descendants("Attribute");
                        // Like the version-id overload, this is a lazy sequence. Each enumeration
                        // re-runs loader.CreateFromXml on every "Attribute" descendant of the
                        // container.
                        result.Result = entityDefAttributes.Select(loader.CreateFromXml);
                    }
                }
                processDataResult(result, resultHandler);
            });
        }
        #endregion

        /// <summary>
        /// Locks one entity and returns the lock's State, combining an EntityLock with an
        /// EntityLockStateEnum value, so the caller can see how the lock request ended.
        /// </summary>
        public void LockEntity(Entity entity, DataResultHandler<data.state.State<data.entitylock.EntityLock, data.entitylock.EntityLockStateEnum>> dataResultHandler)
        {
            command.Command lockEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.Lock);
            lockEntityCommand.AddParameter("PartitionId", entity.Key.PartitionId);
            lockEntityCommand.AddParameter("EntityId", entity.Key.Id);
            lockEntityCommand.AddParameter("EntityDefName", entity.EntityDef);
            
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(lockEntityCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<data.state.State<data.entitylock.EntityLock, data.entitylock.EntityLockStateEnum>> result = new DataResult<data.state.State<data.entitylock.EntityLock, data.entitylock.EntityLockStateEnum>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    // The state is read from the "State" element of a reply without errors. A
                    // reply without that element hands null to the loader.
                    XElement lockStateEl = executeResult.ResultXml.Element("State");
                    data.state.loader.StateLoader<data.entitylock.EntityLock, data.entitylock.EntityLockStateEnum> loader = new data.state.loader.StateLoader<data.entitylock.EntityLock, data.entitylock.EntityLockStateEnum>();
                    result.Result = loader.CreateFromXml(lockStateEl);
                }
                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Batch lock. It sends the same Lock command as LockEntity, but the handler gets the raw
        /// ExecuteResult and no lock state is parsed.
        /// </summary>
        public void LockEntities(string entitiesId, long partitionId, string entityDefName, ResultHandler dataResultHandler)
        {
            command.Command lockEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.Lock);
            // Here the partition id is sent as its decimal string, for example 12 becomes "12",
            // whereas LockEntity passes the long value itself.
            lockEntityCommand.AddParameter("PartitionId", partitionId.ToString());
            lockEntityCommand.AddParameter("EntitiesId", entitiesId);
            lockEntityCommand.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(lockEntityCommand, delegate(ExecuteResult executeResult)
            {
                dataResultHandler(executeResult);
            });
        }

        /// <summary>
        /// Releases the lock on one entity using the same partition, id and definition triple as
        /// LockEntity. The raw result goes to the handler.
        /// </summary>
        public void UnlockEntity(Entity entity, ResultHandler dataResultHandler)
        {
            command.Command unlockEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.Unlock);
            unlockEntityCommand.AddParameter("PartitionId", entity.Key.PartitionId);
            unlockEntityCommand.AddParameter("EntityId", entity.Key.Id);
            unlockEntityCommand.AddParameter("EntityDefName", entity.EntityDef);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(unlockEntityCommand, delegate(ExecuteResult executeResult)
            {
                dataResultHandler(executeResult);
            });
        }

        public void UnlockEntities(string entitiesId, long partitionId, string entityDefName, ResultHandler dataResultHandler)
        {
            command.Command unlockEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.Unlock);
            // As in LockEntities, the partition id is sent as a string, not as a long.
            unlockEntityCommand.AddParameter("PartitionId", partitionId.ToString());
            unlockEntityCommand.AddParameter("EntitiesId", entitiesId);
            unlockEntityCommand.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(unlockEntityCommand, delegate(ExecuteResult executeResult)
            {
                dataResultHandler(executeResult);
            });
        }
        
        /// <summary>
        /// Moves an entity to another partition. The entity's own partition is not sent;
        /// "PartitionId" carries the target instead. Only the entity id and definition identify the
        /// source.
        /// </summary>
        public void MoveToPartition(Entity entity, string targetPartitionId, string targetPartitionName, string appName, ResultHandler dataResultHandler)
        {
            command.Command moveEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.MoveToPartition);
            moveEntityCommand.AddParameter("EntityId", entity.Key.Id);
            moveEntityCommand.AddParameter("EntityDefName", entity.EntityDef);
            // Each optional argument is sent only when it is non-empty. With all three empty, the
            // command carries just EntityId and EntityDefName, and the server has to work out the
            // target on its own.
            if (!string.IsNullOrEmpty(targetPartitionId))
            {
                moveEntityCommand.AddParameter("PartitionId", targetPartitionId);
            }
            if (!string.IsNullOrEmpty(targetPartitionName))
            {
                // This parameter key starts with a lowercase letter, unlike every other key in the
                // class. The server has to match it exactly as written.
                moveEntityCommand.AddParameter("targetPartitionName", targetPartitionName);
            }
            if (!string.IsNullOrEmpty(appName))
            {
                moveEntityCommand.AddParameter("AppName", appName);
            }

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(moveEntityCommand, delegate(ExecuteResult executeResult)
            {
                dataResultHandler.Invoke(executeResult);
            });
        }
        /// <summary>
        /// Batch form of MoveToPartition. The ids travel as one "EntitiesId" string and no
        /// definition name is sent, which is the one difference from the single-entity form.
        /// </summary>
        public void MoveToPartition(string entitiesId, string targetPartitionId, string targetPartitionName, string appName, ResultHandler dataResultHandler)
        {
            command.Command moveEntityCommand = new command.Command(PlatformFeature.Entity, EntityCommand.MoveToPartition);
            moveEntityCommand.AddParameter("EntitiesId", entitiesId);
            if (!string.IsNullOrEmpty(targetPartitionId))
            {
                moveEntityCommand.AddParameter("PartitionId", targetPartitionId);
            }
            if (!string.IsNullOrEmpty(targetPartitionName))
            {
                moveEntityCommand.AddParameter("targetPartitionName", targetPartitionName);
            }
            if (!string.IsNullOrEmpty(appName))
            {
                moveEntityCommand.AddParameter("AppName", appName);
            }

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(moveEntityCommand, delegate(ExecuteResult executeResult)
            {
                dataResultHandler.Invoke(executeResult);
            });
        }

        public void SaveEntity(Entity entity, SaveResultHandler saveResultHandler)
        {
            // Saves without a workflow context by passing null to the full overload.
            SaveEntity(entity, null, saveResultHandler);
        }

        public void SaveEntity(Entity entity, WorkflowContext workflowContext, SaveResultHandler saveResultHandler)
        {
            // Saves do not use a command. They build a SaveRequest, wrap it in an
            // ApiServiceRequest as a create, and send it through the domain service.
            SaveRequest createRequest = new SaveRequest();
            createRequest.WorkflowContext = workflowContext;
            createRequest.EntitySet.Entities.Add(entity);
            // TotalRecords is kept in step with the entity list. After this line one entity is
            // present and the count has grown by one.
            createRequest.EntitySet.TotalRecords += 1;

            ApiServiceRequest saveRequest = new ApiServiceRequest(Settings.ServiceSettings);
            saveRequest.AddCreate(createRequest);
            // A new domain service is created from the service settings for each save. The
            // callback receives the combined ApiServiceResult for the whole request.
            DomainServiceFactory.Create(Settings.ServiceSettings).ExecuteRequest(saveRequest, delegate (ApiServiceResult result)
            {
                // The reply may hold several save results. The one for this call is found by the
                // SaveRequest's own Id, which is why createRequest stays reachable inside the
                // callback.
                SaveResult saveResult = result.FindSaveById(createRequest.Id);
                processCreateResult(saveResult, saveResultHandler);
            });
        }

        /// <summary>
        /// Saves the given entity list, applying workflow pre and post transform.
        /// </summary>
        /// <param name="entities">Entity list to save.</param>
        /// <param name="workflowContext">The workflow context to use during save.</param>
        /// <param name="saveResultHandler">Save result handler, processes save results.</param>
        public void SaveEntities(IEnumerable<Entity> entities, WorkflowContext workflowContext, SaveResultHandler saveResultHandler)
        {
            // Same as the full overload with null save settings.
            SaveEntities(entities, workflowContext, null, saveResultHandler);
        }

        /// <summary>
        /// Saves the given entity list, applying workflow pre and post transform, and save context settings.
        /// </summary>
        /// <param name="entities">Entity list to save.</param>
        /// <param name="workflowContext">The workflow context to use during save.</param>
        /// <param name="saveSettings">Settings to save with.</param>
        /// <param name="saveResultHandler">Save result handler, processes save results.</param>
        public void SaveEntities(IEnumerable<Entity> entities, WorkflowContext workflowContext, SaveSettings saveSettings, SaveResultHandler saveResultHandler)
        {
            // Settings and workflow context are set on the request before any entity is added. The
            // request object is the same one later looked up by Id.
            var createRequest = new SaveRequest { Settings = saveSettings, WorkflowContext = workflowContext };
            // For every entity, one item is added and TotalRecords grows by one. Three entities
            // raise it by three. An empty sequence still sends a create request with no entities.
            foreach (var entity in entities)
            {
                createRequest.EntitySet.Entities.Add(entity);
                createRequest.EntitySet.TotalRecords++;
            }

            var saveRequest = new ApiServiceRequest(Settings.ServiceSettings);
            saveRequest.AddCreate(createRequest);

            // As in SaveEntity, the result for this request is picked out of the service reply by
            // createRequest.Id and handed to processCreateResult.
            DomainServiceFactory.Create(Settings.ServiceSettings).ExecuteRequest(saveRequest, delegate (ApiServiceResult result)
            {
                SaveResult saveResult = result.FindSaveById(createRequest.Id);
                processCreateResult(saveResult, saveResultHandler);
            });
        }

        /// <summary>
        /// Create Entity depending on transformation between sources and target entity defs.
        /// </summary>
        /// <param name="transformName">The transformation name. This is a name if the transformation in space.</param>
        /// <param name="transformedTargetEntityDefName">The name of the target entity def.</param>
        /// <param name="transformedSourceEntityDefName">The name of the source entitydef.</param>
        /// <param name="transformedSourceEntityId">The id of the source entity. This entity must be of the same entity type as the transformed source entity def.</param>
        /// <param name="dataResultHandler"></param>
        public void GetTransformedEntity(string transformName, string transformedTargetEntityDefName, string transformedSourceEntityDefName, long transformedSourceEntityId,
            DataResultHandler<Entity> dataResultHandler)
        {
            // Asks the server to produce a new entity of the target definition from an existing
            // source entity through the named transformation. The four values go under the
            // Transform* key names shown.
            command.Command getCommand = new command.Command(PlatformFeature.Entity, EntityCommand.Transform);
            getCommand.AddParameter("TransformSourceEntityDef", transformedSourceEntityDefName);
            getCommand.AddParameter("TransformSourceEntityId", transformedSourceEntityId);
            getCommand.AddParameter("TransformTargetEntityDef", transformedTargetEntityDefName);
            getCommand.AddParameter("TransformationName", transformName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<Entity> result = new DataResult<Entity>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    // The transformed entity is read from the "Entity" element and built by an
                    // EntityLoader that uses the session from Settings.
                    XElement entityEl = executeResult.ResultXml.Element("Entity");
                    EntityLoader loader = new EntityLoader(Settings.Session);
                    result.Result = loader.CreateFromXml(entityEl);
                }
                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Reads one entity by id through a data source query instead of a command. select, when
        /// given, restricts the attributes returned. Unlike every other method here, bad input
        /// throws at once: the exception comes from this call itself and the handler is never
        /// invoked.
        /// </summary>
        public void GetEntityWithAttributes(string entityDefName, long entityId, SelectBuilder select, DataResultHandler<Entity> dataResultHandler)
        {
            // entityDefName must be a full name that splits into at least two parts. Only the
            // first two parts are used; any further parts are ignored.
            string[] parts = ObjectNameHelper.GetNamedParts(entityDefName);

            // A name that splits into fewer than two parts throws ArgumentException before any
            // request is built.
            if (parts.Length < 2)
                throw new System.ArgumentException("EntityDefName needs to be the fullName");

            // With parts "Sales" and "Order", the query below reads from "Sales.Order*" and
            // filters on "Order*.Id".
            string application = parts[0];
            string defName = parts[1];

            DataSourceBuilder dataSourceBuilder = new DataSourceBuilder();
            // With a null select the builder keeps its own default selection. GetEntity relies on
            // this when it passes null.
            if (select != null)
            {
                dataSourceBuilder.Select(select);
            }

            // The id is compared as text, so entityId 42 becomes the value "42".
            // ChildPartitionMode.All widens the search to child partitions as the builder defines
            // them.
            DataSource dataSource = dataSourceBuilder.From(string.Format("{0}.{1}*", application, defName))
                .Where(string.Format("{0}*.Id", defName), OperatorType.Equals, entityId.ToString())
                .ChildPartitionMode(DataSourceChildPartitionMode.All)
                .DataSource;
            // The data source is marked read-only access before the criteria object is built from
            // it.
            dataSource.Access = DataSourceAccessType.Read;

            DataSourceCriteria dataSourceCriteria = new DataSourceCriteria(dataSource);

            DataSourceController dataSourceController = new DataSourceController(Settings, State);
            dataSourceController.Get(dataSource, dataSourceCriteria, delegate(GetResult getResult)
            {
                DataResult<Entity> result = new DataResult<Entity>(getResult);
                // Result is filled only when the call succeeded and the returned EntitySet exists
                // and has entries. A missing or empty set leaves Result unset, and the handler
                // still runs.
                if (getResult.CompletedWithoutErrors
                    && getResult.EntitySet != null
                    && getResult.EntitySet.Any())
                {
                    // If several entities match, only the first one in the set is returned.
                    result.Result = getResult.EntitySet.Entities.First();
                }
                processDataResult(result, dataResultHandler);
            });
        }

        public void GetEntity(string entityDefName, long entityId, DataResultHandler<Entity> dataResultHandler)
        {
            // Same as GetEntityWithAttributes with no select, so the builder's default attribute
            // selection applies and the same full-name rule and exception hold.
            GetEntityWithAttributes(entityDefName, entityId, null, dataResultHandler);
        }

        /// <summary>
        /// Asks the server for the default entity of a definition in one partition. The reply's
        /// "Entity" element is loaded with the session from Settings.
        /// </summary>
        public void GetDefaultEntity(long partitionId, string entityDefName, DataResultHandler<Entity> dataResultHandler)
        {
            command.Command getDefaultCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetDefaultEntity);
            getDefaultCommand.AddParameter("PartitionId", partitionId);
            getDefaultCommand.AddParameter("EntityDefName", entityDefName);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getDefaultCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<Entity> result = new DataResult<Entity>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    XElement entityEl = executeResult.ResultXml.Element("Entity");
                    Entity entity = new EntityLoader(Settings.Session).CreateFromXml(entityEl);
                    result.Result = entity;
                }
                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Retrieves the history of all the changes made to the entity with the given ID
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="onlyLastChanges" >If true only the last change of an attribute is returned</param>
        /// <param name="includeLinkedEntities">If true the history of linked entities is returned</param>
        /// <param name="dataResultHandler"></param>
        public void GetEntityHistory(long entityId, bool onlyLastChanges, bool includeLinkedEntities, DataResultHandler<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>> dataResultHandler)
        {
            // This overload identifies the entity by id alone. It is the only one that can ask for
            // linked entities' history through "IncludeLinkedEntities".
            command.Command getHistoryCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetHistory);
            getHistoryCommand.AddParameter("EntityId", entityId);
            getHistoryCommand.AddParameter("OnlyLastChanges", onlyLastChanges);
            getHistoryCommand.AddParameter("IncludeLinkedEntities", includeLinkedEntities);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getHistoryCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>> result = new DataResult<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    var historyLoader = new EntityHistoryLoader(Settings.Session);
                    // The change entries come from "EntityHistory" and the links from
                    // "EntityHistoryLinks". Each loader gets its own element, and either may be
                    // null when the reply omits it.
                    IEnumerable<EntityHistoryEntry> history = historyLoader.CreateListFromXml(executeResult.ResultXml.Element("EntityHistory"));

                    var historyLinkLoader = new EntityHistoryLinkLoader(Settings.Session);
                    IEnumerable<EntityHistoryLink> historyLinks = historyLinkLoader.CreateListFromXml(executeResult.ResultXml.Element("EntityHistoryLinks"));

                    // Both lists are returned together as a Tuple: Item1 holds the entries and
                    // Item2 the links.
                    result.Result = new Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>(history, historyLinks);
                }
                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Key-based overload. It also sends the partition and definition name but never
        /// "IncludeLinkedEntities", so linked history follows the server default. The parsing below
        /// matches the id-only overload.
        /// </summary>
        public void GetEntityHistory(string entityDefName, EntityKey entityKey, bool onlyLastChanges, DataResultHandler<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>> dataResultHandler)
        {
            command.Command getHistoryCommand = new command.Command(PlatformFeature.Entity, EntityCommand.GetHistory);
            getHistoryCommand.AddParameter("PartitionId", entityKey.PartitionId);
            getHistoryCommand.AddParameter("EntityDefName", entityDefName);
            getHistoryCommand.AddParameter("EntityId", entityKey.Id);
            getHistoryCommand.AddParameter("OnlyLastChanges", onlyLastChanges);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(getHistoryCommand, delegate (ExecuteResult executeResult)
            {
                DataResult<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>> result = new DataResult<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    var historyLoader = new EntityHistoryLoader(Settings.Session);
                    IEnumerable<EntityHistoryEntry> history = historyLoader.CreateListFromXml(executeResult.ResultXml.Element("EntityHistory"));

                    var historyLinkLoader = new EntityHistoryLinkLoader(Settings.Session);
                    IEnumerable<EntityHistoryLink> historyLinks = historyLinkLoader.CreateListFromXml(executeResult.ResultXml.Element("EntityHistoryLinks"));

                    result.Result = new Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>(history, historyLinks);
                }
                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Checks for conflicts with saving the entities in the fileitems to the specified list with the given version controller, or if none, with the latest version.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="executeResultHandler"></param>
        public void SaveToListConflictCheck(EntitySaveToListRequest request, DataResultHandler<SaveToListConflictResult> executeResultHandler)
        {
            // Nine request fields become parameters under their own names.
            // SaveToListWithVersioning and SaveToList send the same nine, so a new field must be
            // added to all three methods.
            command.Command saveToListConflictCheckCommand = new command.Command(PlatformFeature.Entity, EntityCommand.SaveToListConflictCheck);
            saveToListConflictCheckCommand.AddParameter("SourceDomainShare", request.SourceDomainShare);
            saveToListConflictCheckCommand.AddParameter("SourceDomainKey", request.SourceDomainKey);
            saveToListConflictCheckCommand.AddParameter("SourceEntityId", request.SourceEntityId);
            saveToListConflictCheckCommand.AddParameter("SourceFileId", request.SourceFileId);
            saveToListConflictCheckCommand.AddParameter("SourceFileItems", request.SourceFileItems);
            saveToListConflictCheckCommand.AddParameter("TargetAppName", request.TargetAppName);
            saveToListConflictCheckCommand.AddParameter("TargetDomainKey", request.TargetDomainKey);
            saveToListConflictCheckCommand.AddParameter("TargetEntityDefName", request.TargetEntityDefName);
            saveToListConflictCheckCommand.AddParameter("TargetPartitionId", request.TargetPartitionId);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(saveToListConflictCheckCommand, delegate(ExecuteResult executeResult)
            {
                DataResult<SaveToListConflictResult> result = new DataResult<SaveToListConflictResult>(executeResult);
                // Unlike the other readers here, this does not check CompletedWithoutErrors. A
                // "SaveToListConflictResult" element is parsed whenever present, even in a failed
                // reply, so callers may get both errors and a Result.
                var resultXml = executeResult.ResultXml.Element("SaveToListConflictResult");
                if (resultXml != null)
                {
                    // The conflict-result loader is built with null instead of the session the
                    // other loaders receive.
                    result.Result = new loader.SaveToListConflictResultLoader(null).CreateFromXml(resultXml);
                }
                this.processDataResult(result, executeResultHandler);
            });
        }

        /// <summary>
        /// Saves the entities in the supplied fileitems to the entity with the given entityId and entityDefName using the given version controller.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="executeResultHandler"></param>
        public void SaveToListWithVersioning(EntitySaveToListRequest request, ExecuteResultHandler executeResultHandler)
        {
            // Sends the SaveToListWithVersioning command with the same parameters as the conflict
            // check. The variable name is reused, but the operation differs.
            command.Command saveToListConflictCheckCommand = new command.Command(PlatformFeature.Entity, EntityCommand.SaveToListWithVersioning);
            saveToListConflictCheckCommand.AddParameter("SourceDomainShare", request.SourceDomainShare);
            saveToListConflictCheckCommand.AddParameter("SourceDomainKey", request.SourceDomainKey);
            saveToListConflictCheckCommand.AddParameter("SourceEntityId", request.SourceEntityId);
            saveToListConflictCheckCommand.AddParameter("SourceFileId", request.SourceFileId);
            saveToListConflictCheckCommand.AddParameter("SourceFileItems", request.SourceFileItems);
            saveToListConflictCheckCommand.AddParameter("TargetAppName", request.TargetAppName);
            saveToListConflictCheckCommand.AddParameter("TargetDomainKey", request.TargetDomainKey);
            saveToListConflictCheckCommand.AddParameter("TargetEntityDefName", request.TargetEntityDefName);
            saveToListConflictCheckCommand.AddParameter("TargetPartitionId", request.TargetPartitionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(saveToListConflictCheckCommand, delegate(ExecuteResult executeResult)
            {
                // No result body is parsed here. The raw ExecuteResult goes to
                // processExecuteResult together with the caller's handler.
                processExecuteResult(executeResult, executeResultHandler);
            });
        }

        /// <summary>
        /// Same request fields as the versioning form, but it sends the plain SaveToList command.
        /// The result is handled the same way.
        /// </summary>
        public void SaveToList(EntitySaveToListRequest request, ExecuteResultHandler executeResultHandler)
        {
            command.Command saveToListConflictCheckCommand = new command.Command(PlatformFeature.Entity, EntityCommand.SaveToList);
            saveToListConflictCheckCommand.AddParameter("SourceDomainShare", request.SourceDomainShare);
            saveToListConflictCheckCommand.AddParameter("SourceDomainKey", request.SourceDomainKey);
            saveToListConflictCheckCommand.AddParameter("SourceEntityId", request.SourceEntityId);
            saveToListConflictCheckCommand.AddParameter("SourceFileId", request.SourceFileId);
            saveToListConflictCheckCommand.AddParameter("SourceFileItems", request.SourceFileItems);
            saveToListConflictCheckCommand.AddParameter("TargetAppName", request.TargetAppName);
            saveToListConflictCheckCommand.AddParameter("TargetDomainKey", request.TargetDomainKey);
            saveToListConflictCheckCommand.AddParameter("TargetEntityDefName", request.TargetEntityDefName);
            saveToListConflictCheckCommand.AddParameter("TargetPartitionId", request.TargetPartitionId);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(saveToListConflictCheckCommand, delegate(ExecuteResult executeResult)
            {
                processExecuteResult(executeResult, executeResultHandler);
            });
        }

        /// <summary>
        /// Unions the files in the given fileList and applies the given fileLine with matchAttribute for identifying the each entity.
        /// The resulting file is provided to the entity with the given partitionId and entityId with Feature Utility.
        /// Entities are merged using AttributeMergeRules received from the Utility.
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="partitionId"></param>
        /// <param name="entityId"></param>
        /// <param name="attributeName"></param>
        /// <param name="entityDefName"></param>
        /// <param name="mergeFileList"></param>
        /// <param name="saveSettings"></param>
        /// <param name="dataResultHandler"/>
        public void MergeConflicts(string batchId,
            long partitionId,
            long entityId,
            string attributeName,
            string entityDefName,
            string mergeFileList,
            string saveSettings,
            DataResultHandler<EntitySet> dataResultHandler)
        {
            // Unlike the other commands, this one is built from a single dotted name string
            // instead of a feature plus an EntityCommand value.
            command.Command mergeCommand = new command.Command("FileBatch.MergeConflicts");
            mergeCommand.AddParameter("BatchId", batchId);
            mergeCommand.AddParameter("PartitionId", partitionId);
            mergeCommand.AddParameter("EntityId", entityId);
            mergeCommand.AddParameter("AttributeName", attributeName);
            mergeCommand.AddParameter("EntityDefName", entityDefName);
            mergeCommand.AddParameter("FileList", mergeFileList);
            // saveSettings is passed on as a plain string, not as a SaveSettings object like the
            // one SaveEntities uses.
            mergeCommand.AddParameter("SaveSettings", saveSettings);
            // A failure here still reaches the handler through processDataResult with Result
            // unset.
            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(mergeCommand, (ExecuteResult result) =>
            {
                DataResult<EntitySet> dataResult = new DataResult<EntitySet>(result);
                if (dataResult.CompletedWithoutErrors)
                {
                    var entitySet = new EntitySet();
                    // Only direct "Entity" children of the result XML are read. Each becomes an
                    // Entity whose key has just the Id set, so `<Entity><Id>17</Id></Entity>`
                    // yields an entity with key Id 17 and nothing else. A missing Id element or
                    // non-numeric text throws inside the callback.
                    entitySet.Entities.AddRange(result.ResultXml.Elements("Entity").Select(entityXml => new Entity(new EntityKey { Id = long.Parse(entityXml.Element("Id").Value) })).ToList());

                    dataResult.Result = entitySet;

                }
                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
