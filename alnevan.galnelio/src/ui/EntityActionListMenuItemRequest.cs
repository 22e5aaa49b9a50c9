/*
 * Request data naming a partition id, app, entity key, entity action list and entity definition;
 * the constructor creates only EntityKey, so the strings stay null and PartitionId stays 0 until
 * set.
 */
using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.ui
{
  public class EntityActionListMenuItemRequest
  {
    public long PartitionId { get; set; }

    public String AppName { get; set; }

    public EntityKey EntityKey { get; set; }

    public String EntityActionListName { get; set; }

    public String EntityDefName { get; set; }

    public EntityActionListMenuItemRequest()
    {
      EntityKey = new EntityKey();
    }
  }
}
