/*
 * Maps an OutflowResult to and from XML, storing its name and delegating its targets to
 * TargetLoader under a Targets element.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.loader
{
    /// <summary>
    /// Loader of <see cref="OutflowResult"/> instances
    /// </summary>
    public class OutflowResultLoader : LoaderBase<OutflowResult>
    {
        public OutflowResultLoader(SessionInstance sessionInstance)
            : base(Xml.OutflowResult, Xml.OutflowResults, sessionInstance)
        {
        }

        protected override void createFromXml(XElement outflowResultXml, OutflowResult outflowResult)
        {
            outflowResult.Name = outflowResultXml.GetString(Xml.Name);

            var targetsXml = outflowResultXml.Element(Xml.Targets);
            if (targetsXml != null)
            {
                var targetLoader = new TargetLoader(Session);
                // Targets read from XML are appended to the existing Targets list rather than
                // replacing it.
                outflowResult.Targets.AddRange(targetLoader.CreateListFromXml(targetsXml));
            }
        }

        protected override void createXml(OutflowResult outflowResult, XElement outflowResultXml)
        {
            outflowResultXml.SetValue(Xml.Name, outflowResult.Name);
            // The Targets element is written only when there is at least one target, and a missing
            // element on read adds none.
            if (outflowResult.Targets != null && (outflowResult.Targets.Count > 0))
            {
                var targetLoader = new TargetLoader(Session);
                var targetsXml = targetLoader.CreateListXml(outflowResult.Targets, Xml.Targets);
                outflowResultXml.Add(targetsXml);
            }
        }

        public static class Xml
        {
            public const string Name = "Name";
            public const string OutflowResult = "OutflowResult";
            public const string OutflowResults = "OutflowResults";
            public const string Targets = "Targets";
        }
    }
}
