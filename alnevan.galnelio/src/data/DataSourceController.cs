/*
 * Sends requests against named data sources and hands each outcome to a caller-supplied handler.
 * Reads and saves go through the domain service; default loading and reports go through a
 * CommandController. Get and Save each wrap one request in an ApiServiceRequest and pick their own
 * result out of the batch by request Id. Save first copies data source parameters into the
 * request, builds a workflow context and adds attach ids to the entities. LoadDefaultEntitySet and
 * ExecuteDataSourceReport turn their inputs into XML-encoded command parameters and read the XML
 * reply, with Settings, State and ContextParameters taken from ControllerBase.
 */
using System;
using System.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.@get;
using alnevan.galnelio.service.save;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.data
{
    public class DataSourceController : ControllerBase
    {
        public DataSourceController( ControllerSettings settings, ControllerState controllerState ) : base( settings, controllerState ) { }
        /// <summary>
        /// Passes the given context parameters to the base, which exposes them as ContextParameters
        /// for the requests built below.
        /// </summary>
        public DataSourceController( ControllerSettings settings, ControllerState controllerState, ContextParameterCollection contextParameters ) : base( settings, controllerState, contextParameters ) { }

        /// <summary>
        /// Kept only as a forwarder, so callers of the old name get the same behaviour as Get.
        /// </summary>
        [Obsolete("Use Get Instead")]
        public void ExecuteGetDataSource( DataSource dataSource, DataSourceCriteria criteria, GetResultHandler resultHandler )
        {
            Get( dataSource, criteria, resultHandler );
        }

        public void Get( DataSource dataSource, DataSourceCriteria criteria, GetResultHandler resultHandler )
        {
            // The request's Id is what the callback later uses to find this request's own result
            // in the batch reply.
            var request = new GetRequest() { Criteria = criteria, DataSource = dataSource, ContextParameters = ContextParameters };

            var serviceRequest = new ApiServiceRequest( Settings.ServiceSettings );

            serviceRequest.AddGet( request );

            DomainServiceFactory.Create( Settings.ServiceSettings ).ExecuteRequest( serviceRequest, executeResult =>
                                                                                                    {
                                                                                                        // When the batch has errors, the GetResult is built
                                                                                                        // from the whole execute result so the handler still
                                                                                                        // sees those errors. Otherwise only the entry whose
                                                                                                        // Id matches this request is passed on.
                                                                                                        GetResult result = executeResult.HasErrors ? new GetResult( executeResult ) : executeResult.FindGetById( request.Id );
                                                                                                        processGetResult( result, resultHandler );
                                                                                                    } );
        }

        [Obsolete("Use Save Instead")]
        public void SaveDataSource( DataSource dataSource, DataSourceCriteria criteria, EntitySet entitySet, SaveResultHandler resultHandler )
        {
            Save( dataSource, criteria, entitySet, resultHandler );
        }

        public void Save( DataSource dataSource, DataSourceCriteria criteria, EntitySet entitySet, SaveResultHandler resultHandler )
        {
            // A set holding only removals still counts as work. The method throws only when there
            // is nothing added or kept and nothing removed.
            if(entitySet.Entities.Count == 0 && entitySet.Removed.Count == 0)
                throw new InvalidOperationException( "No entities to save" );

            // Only the data source's name travels in DataSource; its workflow definition name is
            // copied into the request separately.
            var request = new SaveRequest
                          {
                              DataSource = dataSource.Name,
                              DataSourceCriteria = criteria,
                              ContextParameters = ContextParameters,
                              WorkflowDefName = dataSource.WorkflowDefName
                          };
            // Set other parameters if specified
            foreach(var parameter in dataSource.Parameters)
                request.Parameters.Add( new Parameter { Name = parameter.Name, Value = parameter.Value } );

            // Process the action request
            if( dataSource.Parameters.HasParameter( "WorkflowAction" ) || dataSource.Parameters.HasParameter( "WorkflowName" ) )
            {
                // Having either parameter is enough to build a workflow context, so one of the two
                // values read here may be absent.
                string actionName = dataSource.Parameters.GetParameterValue( "WorkflowAction" );
                string workflowName = dataSource.Parameters.GetParameterValue( "WorkflowName" );
                //if WorkflowName parameter is null or empty, use the WorkflowDef name from the datasource
                if (string.IsNullOrEmpty(workflowName))
                {
                    // A composite WorkflowDefName is used as it is. Otherwise it is joined with
                    // the app name taken from a composite data source name, or with an empty app
                    // name when the data source name is not composite.
                    if (ObjectNameHelper.IsCompositeName(dataSource.WorkflowDefName))
                    {
                        workflowName = dataSource.WorkflowDefName;
                    }
                    else
                    {
                        var dataSourceAppName = ObjectNameHelper.IsCompositeName(dataSource.Name) ? ObjectNameHelper.GetAppNameFromRefValue(dataSource.Name) : "";
                        workflowName = ObjectNameHelper.CreateCompositeObjectName(dataSourceAppName, dataSource.WorkflowDefName);
                    }
                }

                // This dereferences criteria for its PartitionId, so criteria must not be null
                // whenever a workflow parameter is present.
                request.WorkflowContext = new WorkflowContext(workflowName, actionName, null,criteria.PartitionId);
                if( dataSource.Parameters.HasParameter( "WorkflowRecall" ) )
                {
                    // Only the text "true", in any letter case, sets IsRecall; any other value
                    // such as "yes" or "1" sets it to false.
                    bool isRecall = dataSource.Parameters.GetParameterValue( "WorkflowRecall" ).ToLower() == "true";
                    request.WorkflowContext.Action.IsRecall = isRecall;
                }
            }
            // AttachEntitiesId wins over WorkflowAttachEntitiesId: when both are present, only
            // this branch runs.
            if(dataSource.Parameters.HasParameter("AttachEntitiesId"))
            {
                string attachedIds = dataSource.Parameters.GetParameterValue("AttachEntitiesId");
                if(!string.IsNullOrEmpty(attachedIds))
                {
                    // Ids are comma-separated and each one is parsed with Int64.Parse, so an empty
                    // piece such as the one in "4,,9" or any non-numeric piece throws
                    // FormatException. For "5,7" and three entities, AddAttribute is called twice
                    // on each entity, six times in all.
                    foreach(string id in attachedIds.Split(','))
                    {
                        var valueId = Int64.Parse(id);
                        foreach(Entity entity in entitySet)
                        {
                            EntityAttribute parameter = new EntityAttribute()
                                                        {Name="AttachEntityId",Value=valueId, DataType=EntityAttributeDataType.Integer};
                            entity.AddAttribute(parameter);
                        }
                    }
                }
            }
            else if(dataSource.Parameters.HasParameter("WorkflowAttachEntitiesId"))
            {
                // Same rule as the branch above, but the attribute is named WorkflowAttachEntityId
                // and is used only when AttachEntitiesId is missing.
                string attachedIds = dataSource.Parameters.GetParameterValue("WorkflowAttachEntitiesId");
                if(!string.IsNullOrEmpty(attachedIds))
                {
                    foreach(string id in attachedIds.Split(','))
                    {
                        var valueId = Int64.Parse(id);
                        foreach(Entity entity in entitySet)
                        {
                            EntityAttribute parameter = new EntityAttribute()
                                {Name = "WorkflowAttachEntityId", Value = valueId, DataType = EntityAttributeDataType.Integer};
                            entity.AddAttribute(parameter);
                        }
                    }
                }
            }
            
            // Unlike the id lists, this value is one number, not a comma-separated list; an empty
            // value is skipped rather than parsed.
            if(dataSource.Parameters.HasParameter("AttachEntityPartitionId") &&
                !string.IsNullOrEmpty( dataSource.Parameters.GetParameterValue( "AttachEntityPartitionId" )) )
            {
                var partitionId = Int64.Parse( dataSource.Parameters.GetParameterValue( "AttachEntityPartitionId" ) );
                foreach(Entity entity in entitySet)
                {
                    EntityAttribute parameter = new EntityAttribute()
                    { Name = "AttachEntityPartitionId", Value = partitionId, DataType = EntityAttributeDataType.Integer };
                    entity.AddAttribute( parameter );
                }
            }

            // Runs whatever the attach branches above did, so an entity can carry both attach ids
            // and AdditionalEntityId attributes.
            if (dataSource.Parameters.HasParameter("AdditionalEntityId"))
            {
                string attachedIds = dataSource.Parameters.GetParameterValue("AdditionalEntityId");
                if(!string.IsNullOrEmpty(attachedIds))
                {
                    foreach (string id in attachedIds.Split(','))
                    {
                        var valueId = Int64.Parse(id);
                        foreach (Entity entity in entitySet)
                        {
                            EntityAttribute parameter = new EntityAttribute()
                                { Name = "AdditionalEntityId", Value = valueId, DataType = EntityAttributeDataType.Integer };
                            entity.AddAttribute(parameter);
                        }
                    }
                }
            }
            // The entity set is attached only after all attributes are added, so the request
            // carries the changed entities.
            request.EntitySet = entitySet;

            var serviceRequest = new ApiServiceRequest( Settings.ServiceSettings );

            serviceRequest.AddCreate( request );

            DomainServiceFactory.Create( Settings.ServiceSettings ).ExecuteRequest( serviceRequest, executeResult =>
                                                                            {
                                                                                // Same error pattern as Get: a failed batch becomes
                                                                                // one SaveResult carrying its errors; otherwise the
                                                                                // result matching request.Id is taken.
                                                                                SaveResult result = executeResult.HasErrors ? new SaveResult( executeResult ) : executeResult.FindSaveById( request.Id );
                                                                                processCreateResult( result, resultHandler );
                                                                            } );
        }

        public void LoadDefaultEntitySet( DataSourceLoadDefaultsRequest request, DataResultHandler<LoadDefaultsResult> dataResultHandler )
        {
            var command = new Command( PlatformFeature.DataSource, DataSourceCommand.LoadDefaults );
            // request.PartitionKey must not be null, because its Id is read without a check.
            command.AddParameter( "PartitionId", request.PartitionKey.Id );
            command.AddParameter( "DataSourceName", request.DataSourceName );

            command.AddParameter( "WorkflowName", request.WorkflowName );
            command.AddParameter( "LoadMessageDefaultsId", request.LoadMessageDefaultsId );
            command.AddParameter( "SuppressScriptExecution", request.SuppressScriptExecution );

            if(request.SourceEntitySet != null)
            {
                // CreateXml may give null, in which case no SourceEntitySet parameter is sent at
                // all.
                var esl = new EntitySetLoader( null );
                var esXml = esl.CreateXml( request.SourceEntitySet );
                if(esXml != null)
                {
                    // The serialized XML is encoded so it can travel as a plain string value
                    // inside the command.
                    var esXmlEncoded = StringHelper.XmlEncode( esXml.ToString() );
                    command.AddParameter( "SourceEntitySet", esXmlEncoded );
                }
            }

            if(request.EntityDefaultContext != null)
            {
                var doc = new EntityDefaultContextLoader( Settings.Session ).CreateXml( request.EntityDefaultContext );
                command.AddParameter( "EntityDefaultContext", StringHelper.XmlEncode( doc.ToString() ) );
            }

            var loader = new ParameterCollectionLoader();
            // Parameters are always sent as one encoded XML block named Parameters. When the
            // collection is non-empty, they are also merged into the command's own parameters one
            // by one.
            var paramValue = StringHelper.XmlEncode( loader.CreateXml( request.Parameters, "Parameters" ).ToString() );
            command.AddParameter( "Parameters", paramValue );
            if(request.Parameters != null && request.Parameters.Any())
                command.Parameters.Merge( request.Parameters, false );

            var controller = new CommandController( Settings, State, ContextParameters );
            controller.ExecuteCommand( command, executeResult =>
                                                {
                                                    var result = new DataResult<LoadDefaultsResult>( executeResult );
                                                    // The LoadDefaultsResult element is parsed only on
                                                    // success; a failed result reaches the handler with
                                                    // no Result set.
                                                    if(result.CompletedWithoutErrors)
                                                    {
                                                        var loaderResult = executeResult.ResultXml.Element( "LoadDefaultsResult" );
                                                        var xmlLoader = new LoadDefaultsResultLoader( Settings.Session );
                                                        result.Result = xmlLoader.CreateFromXml( loaderResult );
                                                        // The returned EntityDefaultContext is merged into
                                                        // the context object the caller passed in, before
                                                        // the handler is called.
                                                        if(request.EntityDefaultContext != null && result.Result.EntityDefaultContext != null)
                                                            request.EntityDefaultContext.Merge( result.Result.EntityDefaultContext );
                                                    }
                                                    // The handler is called on both success and failure;
                                                    // callers must check the result's status themselves.
                                                    processDataResult( result, dataResultHandler );
                                                } );
        }

        public void ExecuteDataSourceReport( ReportableDataSource reportable, DataResultHandler<string> dataResultHandler )
        {
            var command = new Command( PlatformFeature.DataSource, DataSourceCommand.DataSourceReport );

            // The reportable data source is sent whole as serialized XML, encoded like the other
            // XML parameters in this class.
            string xml = new ReportableDataSourceLoader().CreateXml( reportable ).ToString();

            command.AddParameter( "ReportData", StringHelper.XmlEncode( xml ) );

            var controller = new CommandController( Settings, State, ContextParameters );
            controller.ExecuteCommand( command, executeResult =>
                                                {
                                                    var result = new DataResult<string>( executeResult );
                                                    if(result.CompletedWithoutErrors)
                                                        result.Result = executeResult.ResultXml.Value;

                                                    processDataResult( result, dataResultHandler );
                                                } );
        }
    }
}
