/*
 * Request data for viewing an entity: which entity and view to use, its partition, optional
 * parameters, a workflow name and whether actions are disabled.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.partition;
using System;

namespace alnevan.galnelio.ui
{
  public class EntityViewRequest
  {
    public string EntityDefName { get; set; }

    public EntityKey EntityKey { get; set; }

    public string EntityReferenceKey { get; set; }

    public string EntityView { get; set; }

    public PartitionKey PartitionKey { get; set; }

    public bool DisableActions { get; set; }

    public ParameterCollection Parameters { get; set; }

    public String WorkflowName { get; set; }

    public EntityViewRequest()
    {
      // PartitionKey and EntityKey start as new objects. Parameters and the strings stay null, and
      // DisableActions stays false, until they are set.
      PartitionKey = new PartitionKey();
      EntityKey = new EntityKey();
    }
  }

}
