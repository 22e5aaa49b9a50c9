using alnevan.galnelio.applist;
using alnevan.galnelio.property;

namespace alnevan.galnelio.appList
{
  /// <summary>
  /// Represents the metadata of an AppList
  /// </summary>
  public class AppListInfo : Propertied
  {
    /// <summary>
    /// Property keys; changing them changes how stored properties are read back.
    /// </summary>
    private static class Names
    {
      public const string AppListInfo = "AppListInfo";
      public const string Id = "Id";
      public const string PartitionId = "PartitionId";
      public const string Label = "Label";
      public const string IsLimitedViewRole = "IsLimitedViewRole";
      public const string StatusDescription = "StatusDescription";
    }

    /// <summary>
    /// The id 
    /// </summary>
    public long Id()
    {
      // A missing Id reads as 0.
      return Properties.LongOrDefault(Names.Id, 0).Value;
    }

    /// <summary>
    /// The partition id
    /// </summary>
    public long PartitionId()
    {
      // A missing PartitionId reads as 0.
      return Properties.LongOrDefault(Names.PartitionId, 0).Value;
    }

    /// <summary>
    /// The label of the app list
    /// </summary>
    public string Label()
    {
      return Properties.String(Names.Label);
    }

    /// <summary>
    /// Whether the app list is for a limited view role
    /// </summary>
    public bool IsLimitedViewRole()
    {
      // A missing flag reads as false.
      return Properties.BoolOrDefault(Names.IsLimitedViewRole, false).Value;
    }

    /// <summary>
    /// The description of the status
    /// </summary>
    public string StatusDescription()
    {
      return Properties.String(Names.StatusDescription);
    }

    /// <summary>
    /// The full app list data
    /// </summary>
    public AppList AppList()
    {
      return _appList;
    }

    /// <summary>
    /// Setters return this so calls can be chained.
    /// </summary>
    public AppListInfo Id(long id)
    {
      this.Properties.Long(Names.Id, id);
      return this;
    }

    public AppListInfo PartitionId(long partitionId)
    {
      this.Properties.Long(Names.PartitionId, partitionId);
      return this;
    }

    public AppListInfo Label(string label)
    {
      this.Properties.String(Names.Label, label);
      return this;
    }

    public AppListInfo StatusDescription(string statusDescription)
    {
      this.Properties.String(Names.StatusDescription, statusDescription);
      return this;
    }

    public AppListInfo IsLimitedViewRole(bool isLimitedViewRole)
    {
      this.Properties.Bool(Names.IsLimitedViewRole, isLimitedViewRole);
      return this;
    }

    /// <summary>
    /// The app list is held only in a field and is not part of Properties.
    /// </summary>
    public AppListInfo AppList(AppList appList)
    {
      this._appList = appList;
      return this;
    }

    /// <summary>
    /// Creates empty metadata with the "AppListInfo" name.
    /// </summary>
    public AppListInfo() : base(Names.AppListInfo)
    {
    }

    /// <summary>
    /// Wraps an existing property collection; the app list starts unset.
    /// </summary>
    public AppListInfo(PropertyCollection properties) : base(properties)
    {
    }

    private AppList _appList;
  }
}
