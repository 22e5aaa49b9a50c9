using System;
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents a group, or queue instance of a XWF workflow.
    /// </summary>
    public class Workflow
    {
        private string _name;
        private EntityKey _key;
        private string _domainKey;
        private string _workflowDefName;
        private List<WorkflowStep> _steps;
        private List<Entity> _entities;
        private XElement _userStateXml;
        private Guid _userStateGuid;

        /// <summary>
        /// Gets or sets the name of the <see cref="Workflow"/>.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> of the <see cref="Entity"/> to which the <see cref="Workflow"/> belongs.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Gets or sets the domain key for the <see cref="Workflow"/>.
        /// </summary>
        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowDefinition"/> for the <see cref="Workflow"/>.
        /// </summary>
        public string WorkflowDefName
        {
            get { return _workflowDefName; }
            set { _workflowDefName = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowStep"/> collection of the <see cref="Workflow"/>.
        /// </summary>
        public List<WorkflowStep> Steps
        {
            get { return _steps; }
            set { _steps = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Entity"/> collection to which the <see cref="Workflow"/> belongs.
        /// </summary>
        public List<Entity> Entities
        {
            get { return _entities; }
            set { _entities = value; }
        }

        /// <summary>
        /// Gets or sets the user state XML associated to the <see cref="Workflow"/>.
        /// </summary>
        public XElement UserStateXml
        {
            get { return _userStateXml; }
            set { _userStateXml = value; }
        }

        /// <summary>
        /// Gets or sets the unique id of associated user state XML.
        /// </summary>
        public Guid UserStateGuid
        {
            get { return _userStateGuid; }
            set { _userStateGuid = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Workflow"/> class. 
        /// </summary>
        public Workflow()
        {
            // Key, Steps and Entities are never null after this. UserStateXml stays null and
            // UserStateGuid stays Guid.Empty.
            Key = new EntityKey();
            Steps = new List<WorkflowStep>();
            Entities = new List<Entity>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Workflow"/> class with copy of a <see cref="Workflow"/> instance.
        /// </summary>
        /// <param name="workflow"><see cref="Workflow"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public Workflow(Workflow workflow, bool copyKeys)
        {
            Name = workflow.Name;
            DomainKey = workflow.DomainKey;
            UserStateGuid = workflow.UserStateGuid;

            // With copyKeys false, or when the source has no key, the copy gets a fresh EntityKey,
            // so it never carries a null key. With copyKeys true the source key is copied, not
            // shared.
            if (copyKeys && workflow.Key != null)
            {
                Key = new EntityKey(workflow.Key);
            }
            else
            {
                Key = new EntityKey();
            }

            WorkflowDefName = workflow.WorkflowDefName;

            // Null source lists become empty lists. Each step and entity is rebuilt with the same
            // copyKeys value, so key handling is consistent all the way down.
            Steps = new List<WorkflowStep>();
            if (workflow.Steps != null)
            {
                foreach (WorkflowStep step in workflow.Steps)
                {
                    Steps.Add(new WorkflowStep(step, copyKeys));
                }
            }

            Entities = new List<Entity>();
            if (workflow.Entities != null)
            {
                foreach (Entity entity in workflow.Entities)
                {
                    Entities.Add(new Entity(entity, copyKeys));
                }
            }

            // The same XElement is assigned, not a clone, so the copy and the source share the
            // user state XML. Editing it through one affects the other.
            if (workflow.UserStateXml != null)
            {
                UserStateXml = workflow.UserStateXml;
            }
        }
    }
}
