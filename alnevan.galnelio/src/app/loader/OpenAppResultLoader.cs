/*
 * Maps an OpenAppResult to and from XML under OpenApp and OpenApps, carrying only its Token. No
 * session is passed to the base.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.loader
{
    public class OpenAppResultLoader : LoaderBase<OpenAppResult>
    {
        public OpenAppResultLoader()
            : base("OpenApp", "OpenApps")
        { }
        protected override void createFromXml(XElement openAppResultXml, OpenAppResult openAppResult)
        {
            openAppResult.Token = openAppResultXml.GetString("Token");
        }

        protected override void createXml(OpenAppResult openAppResult, XElement openAppResultXml)
        {
            // Token is the only value written, mirroring the single value read in createFromXml.
            openAppResultXml.SetValue("Token", openAppResult.Token);
        }
    }
}
