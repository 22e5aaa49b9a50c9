/*
 * Pairs a Share with an AppList; the constructor creates both, so neither is null until a caller
 * assigns one.
 */
using alnevan.galnelio.applist;

namespace alnevan.galnelio.share
{
  public class ShareParticipantAppList
  {
    private Share _share;
    private AppList _appList;

    public ShareParticipantAppList() 
    {
      Share = new Share();
      AppList = new AppList();
    }

    public Share Share
    {
      get { return _share; }
      set { _share = value; }
    }

    public AppList AppList
    {
      get { return _appList; }
      set { _appList = value; }
    }
  }
}
