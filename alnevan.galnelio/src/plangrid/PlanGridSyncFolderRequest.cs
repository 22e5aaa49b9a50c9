/*
 * Plain data pair naming a domain and a folder partition.
 */
namespace alnevan.galnelio.plangrid
{
  public class PlanGridSyncFolderRequest
  {
    public long DomainId;
    public long FolderPartitionId;
  }
}
