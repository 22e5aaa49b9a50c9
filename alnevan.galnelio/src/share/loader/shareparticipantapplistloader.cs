/*
 * Reads and writes the pairing of an app list with a share. The app list goes through
 * AppListLoader and the share through ShareLoader, each created without a session. On reading, a
 * missing AppList or Share element is replaced with a new empty object, so both properties are set
 * afterwards. On writing, a null part is skipped, so writing a pair with a null part and reading
 * it back turns that null into an empty object.
 */
using System.Xml.Linq;
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.share.loader
{
    public class ShareParticipantAppListLoader : LoaderBase<ShareParticipantAppList>
    {
        //---------------------------------------------------------------------
        public ShareParticipantAppListLoader() : this(null)
        {
        }

        //---------------------------------------------------------------------
        public ShareParticipantAppListLoader(SessionInstance session) : base("ShareParticipantAppList", "ShareParticipantAppLists", session)
        {
        }

        //---------------------------------------------------------------------
        protected override void createFromXml(XElement shareParticipantAppListXml, ShareParticipantAppList shareParticipantAppList)
        {
            XElement appListXml = shareParticipantAppListXml.Element("AppList");
            // A missing AppList element gives an empty AppList instead of null.
            shareParticipantAppList.AppList = (appListXml != null) ? new AppListLoader().CreateFromXml(appListXml) : new alnevan.galnelio.applist.AppList();

            XElement participantShareXml = shareParticipantAppListXml.Element("Share");
            shareParticipantAppList.Share = (participantShareXml != null) ? new ShareLoader().CreateFromXml(participantShareXml) : new Share();
        }

        //---------------------------------------------------------------------
        protected override void createXml(ShareParticipantAppList shareParticipantAppList, XElement shareParticipantAppListXml)
        {
            if (shareParticipantAppList.AppList != null) 
                shareParticipantAppListXml.Add(new AppListLoader().CreateXml(shareParticipantAppList.AppList));

            // The nested share is written with ShareLoader's full element layout, which
            // createFromXml reads back through the Share element.
            if (shareParticipantAppList.Share != null) 
                shareParticipantAppListXml.Add(new ShareLoader().CreateXml(shareParticipantAppList.Share));
        }
    }
}
