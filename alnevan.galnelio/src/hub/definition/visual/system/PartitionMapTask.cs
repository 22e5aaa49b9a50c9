/*
 * Defines a field named "PartitionMapTask" with no settings of its own. It reports
 * "PartitionMapTask" as its Type, is built fresh or from stored properties, and relies on
 * Field<PartitionMapTask> for everything else.
 */
namespace alnevan.galnelio.hub.definition.visual.system
{
  using alnevan.galnelio.property;

  public class PartitionMapTask : Field<PartitionMapTask>
  {
    public override string Type
    {
      get
      {
        return "PartitionMapTask";
      }
    }

    public PartitionMapTask()
      : base("PartitionMapTask")
    {
    }

    public PartitionMapTask(PropertyCollection properties)
      : base(properties)
    {
    }

    static class Names
    {
      public const string PartitionMapTask = "PartitionMapTask";
    }
  }
}
