/*
 * Describes one save: entities to store, the target data source and workflow, scripting switches,
 * parameters and settings. Each request gets a new Guid string as its Id, and its entity set and
 * parameter collection are created at construction. AddEntity adds entities while keeping the
 * set's record count in step, and ToXml turns the request into XML through SaveRequestLoader with
 * the given session.
 */
using System;
using alnevan.galnelio.utility;
using alnevan.galnelio.context;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service.save;
using alnevan.galnelio.service.save.loader;
using alnevan.galnelio.workflow;
using System.Xml.Serialization;
using alnevan.galnelio.session;

namespace alnevan.galnelio.service.save
{
    public class SaveRequest : IRequest
    {
        public string Id { get; set; }
        public ContextParameterCollection ContextParameters { get; set; }
        public string DataSource { get; set; }
        public string WorkflowDefName { get; set; }
        public bool DisableBeforeSaveScripting { get; set; }
        public bool DisableAfterSaveScripting { get; set; }
        public WorkflowContext WorkflowContext { get; set; }
        public EntitySet EntitySet { get; set; }
        public SaveSettings Settings { get; set; }
        public ParameterCollection Parameters { get; set; }
        public DataSourceCriteria DataSourceCriteria { get; set; }

        public SaveRequest()
        {
            Id = Guid.NewGuid().ToString();
            EntitySet = new EntitySet();
            Parameters = new ParameterCollection();
        }

        public void AddEntity(Entity entity)
        {
            // Adding straight to EntitySet.Entities skips this increment and leaves TotalRecords
            // behind the real count.
            EntitySet.Entities.Add(entity);
            EntitySet.TotalRecords++;
        }

        public string ToXml(SessionInstance session)
        {
            // The session is handed to the loader, which builds the XML element for this request.
            var loader = new SaveRequestLoader(session);
            return loader.CreateXml(this).ToString();
        }
    }
}
