/*
 * Holds the inputs for loading a data source's default entities. Only the partition key and the
 * parameter collection are created up front; every other property stays null or false until the
 * caller sets it.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// What to ask for when loading the default entities of a data source.
    /// </summary>
    public class DataSourceLoadDefaultsRequest
    {
        public EntityKey PartitionKey { get; set; }
        public string DataSourceName { get; set; }
        public string WorkflowName { get; set; }
        public string LoadMessageDefaultsId { get; set; }
        public bool SuppressScriptExecution { get; set; }
        public EntitySet SourceEntitySet { get; set; }
        public EntityDefaultContext EntityDefaultContext { get; set; }
        public ParameterCollection Parameters { get; set; }

        public DataSourceLoadDefaultsRequest()
        {
            // Both start empty so callers can fill them in place without creating them first.
            PartitionKey = new EntityKey();
            Parameters = new ParameterCollection();
        }
    }
}
