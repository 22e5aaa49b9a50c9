/*
 * Maps an AlnevanFileUri, a download URI string and a current-version flag, to and from XML, using
 * the same two element names in both directions.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.file;

namespace alnevan.galnelio.file.loader
{
    public class AlnevanFileUriLoader : LoaderBase<AlnevanFileUri>
    {
        public AlnevanFileUriLoader(SessionInstance session)
            : base("AlnevanFileUri", "AlnevanFileUris", session)
        {
        }

        /// <summary>
        /// Both properties are assigned on every read, whatever the instance held before.
        /// </summary>
        protected override void createFromXml(XElement appResourceXml, AlnevanFileUri appResource)
        {
            appResource.DownloadUri = appResourceXml.GetString("DownloadUri");
            appResource.IsCurrentVersion = appResourceXml.GetBool("IsCurrentVersion");
        }

        protected override void createXml(AlnevanFileUri appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue("DownloadUri", appResource.DownloadUri);
            appResourceXml.SetValue("IsCurrentVersion", appResource.IsCurrentVersion);
        }
    }
}
