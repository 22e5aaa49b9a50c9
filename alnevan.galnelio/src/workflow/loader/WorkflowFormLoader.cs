/*
 * Converts a WorkflowForm to and from XML: a view name, optional entity data wrapped in a "Data"
 * element, and optional lists of view results and entity definitions. The nested parts go to
 * EntityLoader, ViewResultLoader and EntityDefLoader, each created per call. The entity loader
 * receives this loader's Session, so a form loader built with the parameterless constructor passes
 * on default(SessionInstance).
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.session;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowFormLoader : AppResourceLoaderBase<WorkflowForm>
    {
        /// <summary>
        /// Chains to the session constructor, passing default(SessionInstance) as the session.
        /// </summary>
        public WorkflowFormLoader()
            :
                this(default(SessionInstance))
        {
        }

        public WorkflowFormLoader(SessionInstance session)
            : 
                base("WorkflowForm",
                     "WorkflowForms",
                     session)
        {
        }

        protected override void createFromXml(XElement workflowFormXml,
                                              WorkflowForm workflowForm)
        {
            base.createFromXml(workflowFormXml, workflowForm);

            workflowForm.View
                = workflowFormXml.GetString("View");

            // Only the first "Entity" child of Data is read. If Data exists but has no Entity
            // child, null is passed to CreateFromXml.
            var data
                = workflowFormXml.Element("Data");

            if (null != data)
            {
                var entityXml
                    = data.Element("Entity");

                var entityLoader
                    = new EntityLoader(Session);

                workflowForm.Data
                    = entityLoader.CreateFromXml(entityXml);
            }

            var viewResultsXml
                = workflowFormXml.Element("ViewResults");

            if (null != viewResultsXml)
            {
                var viewResultLoader
                    = new ViewResultLoader();

                // A fresh list is assigned, then each "ViewResult" child is converted in document
                // order, and children with other names are skipped. An empty ViewResults element
                // gives an empty list, not null.
                workflowForm.ViewResults
                    = new List<ViewResult>();

                foreach (var vrXml in viewResultsXml.Elements("ViewResult"))
                {
                    workflowForm.ViewResults
                                .Add(viewResultLoader.CreateFromXml(vrXml));
                }
            }

            var entityDefsXml
                = workflowFormXml.Element("EntityDefs");

            if (null != entityDefsXml)
            {
                // Entity definitions are loaded by an EntityDefLoader built without a session,
                // unlike the entity data above.
                var entityDefLoader
                    = new EntityDefLoader();

                workflowForm.EntityDefs
                    = entityDefLoader.CreateListFromXml(entityDefsXml)
                                     .ToList();
            }
        }

        protected override void createXml(WorkflowForm workflowForm, 
                                          XElement workflowFormXml)
        {
            base.createXml(workflowForm, workflowFormXml);

            workflowFormXml.SetValue("View",
                                     workflowForm.View);

            if (null != workflowForm.Data)
            {
                var entityLoader
                    = new EntityLoader(Session);

                var entityXml
                    = entityLoader.CreateXml(workflowForm.Data);

                // Wraps the entity element in "Data", where the read side looks for an "Entity"
                // child.
                var dataXml
                    = new XElement("Data",
                                   entityXml);

                workflowFormXml.Add(dataXml);
            }

            if (null != workflowForm.ViewResults)
            {
                var viewResultLoader
                    = new ViewResultLoader();

                var viewResultsXml
                    = new XElement("ViewResults");

                // The view results are written by hand rather than with CreateListXml, matching
                // the read side, which looks only for "ViewResult" children inside "ViewResults".
                foreach (var viewResult in workflowForm.ViewResults)
                {
                    var viewResultXml
                        = viewResultLoader.CreateXml(viewResult);

                    viewResultsXml.Add(viewResultXml);
                }

                workflowFormXml.Add(viewResultsXml);
            }

            if (null != workflowForm.EntityDefs)
            {
                var entityDefLoader
                    = new EntityDefLoader();

                workflowFormXml
                    .Add(entityDefLoader
                             .CreateListXml(workflowForm.EntityDefs));
            }
        }
    }
}
