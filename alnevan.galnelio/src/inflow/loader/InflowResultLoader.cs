/*
 * Maps an InflowResult to and from XML: a name plus an optional WorkingSets list. The list's items
 * are read and written by a WorkingSetLoader built with this loader's Session. Reading appends the
 * loaded working sets to the instance's collection. Writing adds a WorkingSets element only when
 * there is at least one working set.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.inflow.loader
{
    public class InflowResultLoader: LoaderBase<InflowResult>
    {
        public InflowResultLoader(SessionInstance sessionInstance) : base("InflowResult", "InflowResults", sessionInstance) { }

        #region Overrides of LoaderBase<InflowResult>

        protected override void createFromXml(XElement inflowResultXml, InflowResult inflowResult)
        {
            inflowResult.Name = inflowResultXml.GetString(Xml.Name);

            var workingSetsXml = inflowResultXml.Element(Xml.WorkingSets);
            // Without a WorkingSets element nothing is added. Otherwise the items are appended to
            // the existing, non-null collection.
            if (workingSetsXml != null)
            {
                var setLoader = new WorkingSetLoader(Session);
                inflowResult.WorkingSets.AddRange(setLoader.CreateListFromXml(workingSetsXml));
            }
        }

        protected override void createXml(InflowResult inflowResult, XElement inflowResultXml)
        {
            inflowResultXml.SetValue(Xml.Name, inflowResult.Name);

            // A null or empty collection writes no WorkingSets element, which reads back as no
            // additions.
            if (inflowResult.WorkingSets != null && inflowResult.WorkingSets.Any())
            {
                var setLoader = new WorkingSetLoader(Session);
                var setsXml = setLoader.CreateListXml(inflowResult.WorkingSets, Xml.WorkingSets);
                inflowResultXml.Add(setsXml);
            }
        }
        #endregion
        
        /// <summary>
        /// Element names for the InflowResult format; InflowResult and InflowResults match the
        /// strings passed to the base constructor.
        /// </summary>
        public static class Xml
        {
            public const string InflowResult = "InflowResult";
            public const string InflowResults = "InflowResults";
            public const string WorkingSets = "WorkingSets";
            public const string Name = "Name";
        }
    }
}
