using System;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// For loading WorkflowTasks from an Xml format.
    /// </summary>
    public class WorkflowTaskLoader : LoaderBase<WorkflowTask>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowTaskLoader(SessionInstance session)
            :base("WorkflowTask", "WorkflowTasks", session)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowTaskLoader(SessionInstance session, string qualifierReference)
            : this(session)
        {
            // This constructor chains to the session constructor first, then turns on qualified
            // attribute names for every entity read and write.
            _useFullyQualifiedReferencing = true;
            _qualifierReference = qualifierReference;
        }

        /// <summary>
        /// Loads a WorkflowTask from a BuildingEntity object.
        /// </summary>
        /// <param name="entity">The BuildingEntity.</param>
        /// <returns>WorkflowTask.</returns>
        public WorkflowTask CreateFromEntity(Entity entity)
        {
            // The task takes the entity's key; only the first workflow context is used, and an
            // entity with none leaves WorkflowContext unset.
            WorkflowTask task = new WorkflowTask(entity.Key);
            if (entity.WorkflowContexts.Count > 0)
            {
                task.WorkflowContext = entity.WorkflowContexts[0];
            }

            EntityAttribute workflowFormAtt = entity.GetAttribute(resolveEntityAttributeName("WorkflowForm"));
            if (workflowFormAtt != null)
            {
                // This is a hard cast, so a WorkflowForm attribute whose value is not an XElement
                // throws an InvalidCastException.
                XElement workflowFormXml = (XElement)workflowFormAtt.Value;
                task.WorkflowForm = new WorkflowFormLoader(Session).CreateFromXml(workflowFormXml);
            }

            EntityAttribute shortLabelAtt = entity.GetAttribute(resolveEntityAttributeName("ShortLabel"));
            if(shortLabelAtt != null)
            {
                // This uses as, so a value that is not a string becomes null instead of throwing.
                task.ShortLabel = shortLabelAtt.Value as string;
            }

            EntityAttribute longLabelAtt = entity.GetAttribute(resolveEntityAttributeName("LongLabel"));
            if (longLabelAtt != null)
            {
                task.LongLabel = longLabelAtt.Value as string;
            }

            EntityAttribute detailLabelAtt = entity.GetAttribute(resolveEntityAttributeName("DetailLabel"));
            if (detailLabelAtt != null)
            {
                task.DetailLabel = detailLabelAtt.Value as string;
            }

            return task;
        }

        /// <summary>
        /// Loads a BuildingEntity from a WorkflowTask object.
        /// </summary>
        /// <param name="workflowTask">The WorkflowTask to convert to a BuildingEntity.</param>
        /// <returns>BuildingEntity.</returns>
        public Entity CreateEntity(WorkflowTask workflowTask)
        {
            // The entity definition name is fixed, and the attribute names below go through
            // resolveEntityAttributeName so that CreateFromEntity finds them again.
            Entity entity = new Entity("alnevan_Workflow.alnevan_TaskWorkflow", workflowTask.Key);

            // The labels are always added, even when null, while WorkflowForm is added only when
            // it is set.
            entity.AddAttribute(resolveEntityAttributeName("ShortLabel"), EntityAttributeDataType.Text, workflowTask.ShortLabel);
            entity.AddAttribute(resolveEntityAttributeName("LongLabel"), EntityAttributeDataType.Text, workflowTask.LongLabel);
            entity.AddAttribute(resolveEntityAttributeName("DetailLabel"), EntityAttributeDataType.Text, workflowTask.DetailLabel);

            if (workflowTask.WorkflowForm != null)
            {
                XElement workflowFormXml = new WorkflowFormLoader(Session).CreateXml(workflowTask.WorkflowForm);
                entity.AddAttribute(resolveEntityAttributeName("WorkflowForm"), EntityAttributeDataType.Xml, workflowFormXml);
            }

            return entity;
        }

        /// <summary>
        /// Creates the formatted attribute name.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        private string resolveEntityAttributeName(string attributeName)
        {
            // In the qualified mode the name becomes a composite of _qualifierReference and the
            // attribute name; otherwise the plain name is used as it is.
            if (!_useFullyQualifiedReferencing)
            {
                return attributeName;
            }
            else
            {
                return ObjectNameHelper.CreateCompositeObjectName(_qualifierReference, attributeName);
            }
        }

        #region Xml creation functions.

        /// <summary>
        /// This functionality is only here to satisfy the extended abstract class. Use CreateFromEntity instead.
        /// </summary>
        /// <param name="appResourceXml">AppResource Xml</param>
        /// <param name="appResource">AppResource to be populated.</param>
        protected override void createFromXml(XElement appResourceXml, WorkflowTask appResource)
        {
            // The XML path throws, so this loader must only be used through CreateFromEntity and
            // CreateEntity.
            throw new NotImplementedException();
        }

        /// <summary>
        /// This functionality is only here to satisfy the extended abstract class. Use CreateEntity instead.
        /// </summary>
        /// <param name="appResource">WorkflowTask to convert/</param>
        protected override void createXml(WorkflowTask appResource, XElement appResourceXml)
        {
            // Like createFromXml, this throws on every call, so this loader cannot write XML.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Indicates whether or not attribute names shall be resolved with a composite object name, using the WorkflowDef name as the "parent" object. Defaults to false.
        /// </summary>
        protected bool _useFullyQualifiedReferencing = false;

        /// <summary>
        /// Contains the reference to the workflow for full reference lookups.
        /// </summary>
        protected string _qualifierReference = String.Empty;

        #endregion
    }
}
