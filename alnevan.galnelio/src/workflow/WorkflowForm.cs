using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents an XWF workflow form: the view a task is worked in, the entity data it shows,
    /// the view results and the entity definitions it needs.
    /// </summary>
    [Loader(typeof(WorkflowFormLoader))]
    public class WorkflowForm : AppResourceBase
    {
        private string _view;
        private Entity _data;
        private List<ViewResult> _viewResults;
        private List<EntityDef> _entityDefs;

        /// <summary>
        /// Gets or sets the name of the view of the <see cref="WorkflowForm"/>.
        /// </summary>
        public string View
        {
            get { return _view; }
            set { _view = value; }
        }

        /// <summary>
        /// Gets or sets the entity data of the <see cref="WorkflowForm"/>.
        /// </summary>
        public Entity Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="ViewResult"/> collection of the <see cref="WorkflowForm"/>.
        /// </summary>
        public List<ViewResult> ViewResults
        {
            get { return _viewResults; }
            set { _viewResults = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="EntityDef"/> collection of the <see cref="WorkflowForm"/>.
        /// </summary>
        public List<EntityDef> EntityDefs
        {
            get { return _entityDefs; }
            set { _entityDefs = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowForm"/> class.
        /// </summary>
        public WorkflowForm()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowForm"/> class with copy of a <see cref="WorkflowForm"/> instance.
        /// </summary>
        /// <param name="workflowForm"><see cref="WorkflowForm"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowForm(WorkflowForm workflowForm, bool copyKeys)
            : base(workflowForm)
        {
            View = workflowForm.View;

            if (workflowForm.Data != null)
            {
                Data = new Entity(workflowForm.Data, copyKeys);
            }

            // View results have no copy constructor, so the copy shares them.
            if (workflowForm.ViewResults != null)
            {
                ViewResults = new List<ViewResult>(workflowForm.ViewResults);
            }

            if (workflowForm.EntityDefs != null)
            {
                EntityDefs = new List<EntityDef>();
                foreach (EntityDef entityDef in workflowForm.EntityDefs)
                {
                    EntityDefs.Add(new EntityDef(entityDef));
                }
            }
        }
    }
}
