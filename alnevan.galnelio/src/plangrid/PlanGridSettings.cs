/*
 * Holds one folder partition's PlanGrid sync state: the install and sync flags, the last sync
 * time, and the sync account's id, key and label. Every property is a plain get/set over its field
 * with no checks, so an empty key or a zero id is kept as given. PlanGridSettingsLoader maps each
 * property to an XML attribute of the same name.
 */
using System;

namespace alnevan.galnelio.plangrid
{
  public class PlanGridSettings
  {
    private long _folderPartitionId;
    private bool _isPlanGridInstalled;
    /// <summary>
    /// DateTime is a value type, so this holds DateTime.MinValue until it is set.
    /// </summary>
    private DateTime _lastSyncDateTime;
    private bool _syncWithPlanGrid;
    private long _planGridSyncAccountId;
    private string _planGridSyncAccountKey;
    private string _planGridSyncAccountLabel;

    public long FolderPartitionId
    {
      get
      {
        return _folderPartitionId;
      }
      set
      {
        _folderPartitionId = value;
      }
    }

    public bool IsPlanGridInstalled
	  {
			get
      {
        return _isPlanGridInstalled;
      }
      set
      {
        _isPlanGridInstalled = value;
      }
	  }

    public DateTime LastSyncDateTime
    {
      get
      {
        return _lastSyncDateTime;
      }
      set
      {
        _lastSyncDateTime = value;
      }
    }

    public bool SyncWithPlanGrid
    {
      get
      {
        return _syncWithPlanGrid;
      }
      set
      {
        _syncWithPlanGrid = value;
      }
    }


    public long PlanGridSyncAccountId
    {
      get
      {
        return _planGridSyncAccountId;
      }
      set
      {
        _planGridSyncAccountId = value;
      }
    }

    public string PlanGridSyncAccountKey
    {
      get
      {
        return _planGridSyncAccountKey;
      }
      set
      {
        _planGridSyncAccountKey = value;
      }
    }

    public string PlanGridSyncAccountLabel
    {
      get
      {
        return _planGridSyncAccountLabel;
      }
      set
      {
        _planGridSyncAccountLabel = value;
      }
    }
  }
}
