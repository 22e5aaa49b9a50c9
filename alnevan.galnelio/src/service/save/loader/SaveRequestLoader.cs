using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.context;
using alnevan.galnelio.context.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.service.save;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.loader;
using alnevan.galnelio.data.loader;

namespace alnevan.galnelio.service.save.loader
{
    /// <summary>
    /// Converts SaveRequest to and from XML under "Save"/"Saves"; the shared child loaders are
    /// created once, in the static constructor.
    /// </summary>
    public class SaveRequestLoader : LoaderBase<SaveRequest>
    {
        private static ContextParameterCollectionLoader _contextParameterCollectionLoader;
        private static ParameterCollectionLoader _parameterCollectionLoader;
        private static SaveSettingsLoader _saveSettingsLoader;
        private static WorkflowContextLoader _workflowContextLoader;

        static SaveRequestLoader()
        {
            _parameterCollectionLoader = new ParameterCollectionLoader();
            _contextParameterCollectionLoader = new ContextParameterCollectionLoader();
            _saveSettingsLoader = new SaveSettingsLoader();
            _workflowContextLoader = new WorkflowContextLoader();
        }

        public SaveRequestLoader(SessionInstance session) : base(SaveRequestXml.Save, SaveRequestXml.Saves, session) { }

        protected override void createFromXml(XElement createXml, SaveRequest saveRequest)
        {
            saveRequest.Id = createXml.GetString(SaveRequestXml.Id);
            saveRequest.DataSource = createXml.GetString(SaveRequestXml.DataSource);
            saveRequest.WorkflowDefName = createXml.GetString(SaveRequestXml.WorkflowDefName);

            var parameters = createXml.Element(SaveRequestXml.Parameters);

            if (parameters != null)
            {
                // Parameters are read with the parameter loader they are written with.
                saveRequest.Parameters = _parameterCollectionLoader.CreateFromXml(parameters);
            }

            var contextParamsXml = createXml.Element(SaveRequestXml.ContextParameters);

            if (contextParamsXml != null)
            {
                saveRequest.ContextParameters = _contextParameterCollectionLoader.CreateFromXml(contextParamsXml);
            }

            var entitySetLoader = new EntitySetLoader(Session);
            // The entity set is read before the workflow context, because an entity's own workflow
            // context takes precedence.
            saveRequest.EntitySet = entitySetLoader.CreateFromXml(createXml.Element(SaveRequestXml.EntitySet));

            var useWorkflowContextInEntities = false;

            // Only the first entity with a workflow context is used, and its Action is cleared so
            // only the request-level context can set one.
            foreach (var entity in saveRequest.EntitySet.Entities)
            {
                if (entity.WorkflowContexts.Any())
                {
                    saveRequest.WorkflowContext = entity.WorkflowContexts.First();
                    saveRequest.WorkflowContext.Action = null;
                    useWorkflowContextInEntities = true;
                    break;
                }
            }

            var settingsXml = createXml.Element(SaveRequestXml.Settings);

            if (settingsXml != null)
            {
                saveRequest.Settings = _saveSettingsLoader.CreateFromXml(settingsXml);
            }

            var workflowContextXml = createXml.Element(SaveRequestXml.WorkflowContext);

            if (workflowContextXml != null)
            {
                var context = _workflowContextLoader.CreateFromXml(workflowContextXml);

                // With no context from the entities, the request-level one is used whole;
                // otherwise only its non-null parts are merged in.
                if (saveRequest.WorkflowContext == null)
                {
                    saveRequest.WorkflowContext = context;
                }
                else
                {
                    if (context.Action != null)
                    {
                        saveRequest.WorkflowContext.Action = context.Action;
                    }

                    // An instance taken from an entity is kept; the request-level instance never
                    // overrides it.
                    if (context.WorkflowInstance != null && !useWorkflowContextInEntities)
                    {
                        saveRequest.WorkflowContext.WorkflowInstance = context.WorkflowInstance;
                    }

                    if (context.Participant != null)
                    {
                        saveRequest.WorkflowContext.Participant = context.Participant;
                    }
                }
            }

            // Load Datasource Cirteria

            var dataSourceCriteriaXml = createXml.Element(SaveRequestXml.DataSourceCriteria);

            if (dataSourceCriteriaXml != null)
            {
                var dataSourceCriteriaLoader = new DataSourceCriteriaLoader(Session);
                saveRequest.DataSourceCriteria = dataSourceCriteriaLoader.CreateFromXml(dataSourceCriteriaXml);
            }
        }

        protected override void createXml(SaveRequest saveRequest, XElement saveXml)
        {
            saveXml.SetValue(SaveRequestXml.Id, saveRequest.Id);
            saveXml.SetValue(SaveRequestXml.DataSource, saveRequest.DataSource);
            saveXml.SetValue(SaveRequestXml.WorkflowDefName, saveRequest.WorkflowDefName);

            // Empty parameter collections and context parameters with no context are left out of
            // the XML entirely.
            if (saveRequest.Parameters != null && saveRequest.Parameters.Any())
            {
                saveXml.Add(_parameterCollectionLoader.CreateXml(saveRequest.Parameters, "Parameters"));
            }

            if (saveRequest.ContextParameters != null && saveRequest.ContextParameters.HasContext)
            {
                saveXml.Add(_contextParameterCollectionLoader.CreateXml(saveRequest.ContextParameters, "ContextParameters"));
            }

            if (saveRequest.WorkflowContext != null)
            {
                var workflowContextXml = _workflowContextLoader.CreateXml(saveRequest.WorkflowContext);
                saveXml.Add(workflowContextXml);
            }

            if (saveRequest.Settings != null)
            {
                saveXml.Add(_saveSettingsLoader.CreateXml(saveRequest.Settings));
            }

            // The entity set is always written, even when it is empty.
            var entitySetLoader = new EntitySetLoader(Session);
            saveXml.Add(entitySetLoader.CreateXml(saveRequest.EntitySet));

            // Save Datasource Cirteria
            if (saveRequest.DataSourceCriteria != null)
            {
                var _dataSourceCriteriaLoader = new DataSourceCriteriaLoader(Session);
                saveXml.Add(_dataSourceCriteriaLoader.CreateXml(saveRequest.DataSourceCriteria, "DataSourceCriteria"));
            }
        }
    }

    public class SaveRequestXml
    {
        public const string Save = "Save";
        public const string Saves = "Saves";

        public const string ContextParameters = "ContextParameters";
        public const string DataSource = "DataSource";
        public const string WorkflowDefName = "WorkflowDefName";
        public const string Id = "Id";
        public const string Parameters = "Parameters";
        public const string Settings = "Settings";
        public const string WorkflowContext = "WorkflowContext";
        public const string DataSourceCriteria = "DataSourceCriteria";
        public const string EntitySet = "EntitySet";
    }
}
