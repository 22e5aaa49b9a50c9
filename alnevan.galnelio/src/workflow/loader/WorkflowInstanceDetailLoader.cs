/*
 * Serialises a WorkflowInstanceDetail: the root entity, the full workflow definition, the context,
 * the creation time, the active steps and the root entity's maintenance view name. Nested objects
 * go to sub-loaders held in static fields, so one WorkflowDefLoader, context loader, step loader
 * and entity loader serve all instances. Each nested child is optional when read and is written
 * only when present.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowInstanceDetailLoader : LoaderBase<WorkflowInstanceDetail>
    {
        /// <summary>
        /// Names of the elements this loader uses. createFromXml and createXml spell the same names
        /// as string literals, so renaming an element means changing both places.
        /// </summary>
        public static class WorkflowInstanceDetailXml
        {
            public const string WorkflowInstanceDetail = "WorkflowInstanceDetail";
            public const string WorkflowInstanceDetails = "WorkflowInstanceDetails";
            public const string Definition = "Definition";
            public const string Context = "Context";
            public const string Created = "Created"; 
            public const string ActiveSteps = "ActiveSteps";
            public const string RootEntity = "RootEntity";
            public const string RootEntityMaintenanceViewName = "RootEntityMaintenanceViewName";
        }

        private static readonly WorkflowDefLoader
            _workflowDefLoader =
                new WorkflowDefLoader();

        private static readonly WorkflowContextLoader
            _workflowContextLoader =
                new WorkflowContextLoader();

        private static readonly WorkflowStepInstanceDetailLoader
            _workflowStepInstanceDetailLoader =
                new WorkflowStepInstanceDetailLoader();

        /// <summary>
        /// This shared entity loader is built with a null session.
        /// </summary>
        private static readonly EntityLoader
            _entityLoader =
                new EntityLoader(null);


        public WorkflowInstanceDetailLoader()
            : 
                base("WorkflowInstanceDetail",
                     "WorkflowInstanceDetails")
        {
            
        }

        /// <summary>
        /// Each child is looked up by name, so the order of elements in the XML does not matter to
        /// the read.
        /// </summary>
        protected override void createFromXml(XElement workflowInstanceDetailXml,
                                              WorkflowInstanceDetail workflowInstanceDetail)
        {
            var rootEntityXml
                = workflowInstanceDetailXml.Element("RootEntity");

            if (rootEntityXml != null)
            {
                workflowInstanceDetail.RootEntity
                    = _entityLoader.CreateFromXml(rootEntityXml);
            }
            
            var definitionXml
                = workflowInstanceDetailXml.Element("Definition");

            if (definitionXml != null)
            {
                // The definition is parsed by a full WorkflowDefLoader, so its steps, actions,
                // resources and other parts come along with the instance detail.
                workflowInstanceDetail.Definition
                    = _workflowDefLoader.CreateFromXml(definitionXml);
            }

            var contextXml
                = workflowInstanceDetailXml.Element("Context");

            if (contextXml != null)
            {
                workflowInstanceDetail.Context
                    = _workflowContextLoader.CreateFromXml(contextXml);
            }

            workflowInstanceDetail.Created
                = workflowInstanceDetailXml.GetDateTime("Created");

            var activeStepsXml 
                = workflowInstanceDetailXml.Element("ActiveSteps");
            
            if (null != activeStepsXml)
            {
                // ActiveSteps is appended to with AddRange, so the detail must already hold a
                // list, and any steps it has are kept.
                workflowInstanceDetail.ActiveSteps
                                      .AddRange(_workflowStepInstanceDetailLoader
                                                    .CreateListFromXml(activeStepsXml));
            }

            workflowInstanceDetail.RootEntityMaintenanceViewName
                = workflowInstanceDetailXml.GetString("RootEntityMaintenanceViewName");
        }

        protected override void createXml(WorkflowInstanceDetail workflowInstanceDetail, 
                                          XElement workflowInstanceDetailXml)
        {
            if (workflowInstanceDetail.RootEntity != null)
            {
                // RootEntity and Definition are written through CreateXml overloads that take the
                // element name. These are the same names createFromXml looks up.
                workflowInstanceDetailXml
                    .Add(_entityLoader
                             .CreateXml(workflowInstanceDetail.RootEntity,
                                        "RootEntity"));
            }

            if (workflowInstanceDetail.Definition != null)
            {
                workflowInstanceDetailXml
                    .Add(_workflowDefLoader
                             .CreateXml(workflowInstanceDetail.Definition,
                                        "Definition"));
            }

            if (workflowInstanceDetail.Context != null)
            {
                // The context loader writes "WorkflowContext"; it is renamed to the "Context" read
                // above.
                var contextXml
                    = _workflowContextLoader
                          .CreateXml(workflowInstanceDetail.Context);

                contextXml.Name = "Context";

                workflowInstanceDetailXml.Add(contextXml);
            }

            // Created is written unconditionally and read back with GetDateTime.
            workflowInstanceDetailXml
                .SetValue("Created",
                          workflowInstanceDetail.Created);

            // An empty ActiveSteps list writes nothing. On read, the missing element leaves the
            // existing list untouched.
            if (workflowInstanceDetail.ActiveSteps != null
                && workflowInstanceDetail.ActiveSteps.Any())
            {
                workflowInstanceDetailXml
                    .Add(_workflowStepInstanceDetailLoader
                             .CreateListXml(workflowInstanceDetail.ActiveSteps,
                                           "ActiveSteps"));
            }

            workflowInstanceDetailXml
                .SetValue("RootEntityMaintenanceViewName",
                          workflowInstanceDetail.RootEntityMaintenanceViewName);
        }
    }
}
