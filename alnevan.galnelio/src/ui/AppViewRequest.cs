/*
 * Holds the inputs of a view request: view, workflow and entity definition names, an entity id, a
 * domain key, a partition key and parameters.
 */
using alnevan.galnelio.partition;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.ui
{
  public class AppViewRequest
  {
    public string ViewName { get; set; }
    public PartitionKey PartitionKey { get; set; }
    public string WorkflowName { get; set; }
    public long EntityId { get; set; }
    public string EntityDefName { get; set; }
    public string DomainKey { get; set; }
    public ParameterCollection Parameters { get; set; }

    public AppViewRequest()
    {
      // Only PartitionKey starts non-null; Parameters and the string properties stay null until
      // set.
      PartitionKey = new PartitionKey();
    }
  }
}
