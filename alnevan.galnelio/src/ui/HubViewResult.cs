/*
 * Result holder pairing a step event and hub info with list info and an array of entity data;
 * every property is null after construction.
 */
using alnevan.galnelio.appList;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.step;

namespace alnevan.galnelio.ui
{
  public class HubViewResult
  {
    public StepEvent Step { get; set; }

    public HubInfo HubInfo { get; set; }

    public AppListInfo ListInfo { get; set; }

    public EntityData[] EntityDatas { get; set; }

    public HubViewResult()
    {
    }
  }
}
