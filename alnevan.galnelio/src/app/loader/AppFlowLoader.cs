/*
 * Maps an AppFlow to and from an AppFlow element, with a list of flows kept under AppFlows.
 * AppFlowLoaderXml holds the element names, and both mapping methods use the same seven names, so
 * a written flow reads back field for field. AppFlowLoader supplies only the per-field mapping and
 * relies on LoaderBase for creating elements and lists. It can be built with or without a session.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;
namespace alnevan.galnelio.app.loader
{
    public static class AppFlowLoaderXml
    {
        public const string AppFlow = "AppFlow";
        public const string AppFlows = "AppFlows";

        public const string Name = "Name";
        public const string Event = "Event";
        public const string Label = "Label";
        public const string SourceApp = "SourceApp";
        public const string TargetApp = "TargetApp";
        public const string TargetResource = "TargetResource";
        public const string PlatformScript = "PlatformScript";

        /// <summary>
        /// Holds all seven field names, the same set that createXml writes and createFromXml reads.
        /// </summary>
        public static string[] AllAttributes = new string[] { Name, Event, Label,
            SourceApp, TargetApp, TargetResource, PlatformScript };
    }
    
    public class AppFlowLoader : LoaderBase<AppFlow>
    {
        public AppFlowLoader() : base(AppFlowLoaderXml.AppFlow, AppFlowLoaderXml.AppFlows)
        {
        }
        /// <summary>
        /// Same element names as the parameterless constructor, with the session passed on to
        /// LoaderBase.
        /// </summary>
        public AppFlowLoader(SessionInstance session) : base(AppFlowLoaderXml.AppFlow, AppFlowLoaderXml.AppFlows, session)
        {
        }

        /// <summary>
        /// Writes each field as a value under its name. The order differs from AllAttributes, but
        /// the set of names is identical.
        /// </summary>
        protected override void createXml(AppFlow appFlow, XElement appFlowXml)
        {
            appFlowXml.SetValue(AppFlowLoaderXml.Name, appFlow.Name);
            appFlowXml.SetValue(AppFlowLoaderXml.Label, appFlow.Label);
            appFlowXml.SetValue(AppFlowLoaderXml.Event, appFlow.Event);
            appFlowXml.SetValue(AppFlowLoaderXml.SourceApp, appFlow.SourceApp);
            appFlowXml.SetValue(AppFlowLoaderXml.TargetApp, appFlow.TargetApp);
            appFlowXml.SetValue(AppFlowLoaderXml.TargetResource, appFlow.TargetResource);
            appFlowXml.SetValue(AppFlowLoaderXml.PlatformScript, appFlow.PlatformScript);
        }

        /// <summary>
        /// Reads each field by the name createXml used for it, so Label, Event and the app and
        /// resource targets survive a round trip.
        /// </summary>
        protected override void createFromXml(XElement appFlowXml, AppFlow appFlow)
        {
            appFlow.Name = appFlowXml.GetString(AppFlowLoaderXml.Name);
            appFlow.Label = appFlowXml.GetString(AppFlowLoaderXml.Label);
            appFlow.Event = appFlowXml.GetString(AppFlowLoaderXml.Event);
            appFlow.SourceApp = appFlowXml.GetString(AppFlowLoaderXml.SourceApp);
            appFlow.TargetApp = appFlowXml.GetString(AppFlowLoaderXml.TargetApp);
            appFlow.TargetResource = appFlowXml.GetString(AppFlowLoaderXml.TargetResource);
            appFlow.PlatformScript = appFlowXml.GetString(AppFlowLoaderXml.PlatformScript);
        }
    }
}
