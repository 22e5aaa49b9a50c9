/*
 * Maps an Inflow to and from XML: its name, partition id, partition entity id, partition path and
 * resolve-partition mode, plus an optional Sources list handled by a SourceLoader. The loader
 * takes a session in its constructor and hands it to the base. Each nested SourceLoader is built
 * with the inherited Session. Reading appends the loaded sources to the instance's existing list.
 * Writing adds a Sources element only when the list has items.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.inflow.loader
{
    public class InflowLoader: LoaderBase<Inflow>
    {
        public InflowLoader(SessionInstance sessionInstance) : base("Inflow", "Inflows", sessionInstance) { }

        #region Overrides of LoaderBase<Inflow>

        protected override void createFromXml(XElement inflowXml, Inflow inflow)
        {
            inflow.Name = inflowXml.GetString(Xml.Name);
            // Neither id is given a default here, while createXml passes 0L as their default when
            // writing.
            inflow.PartitionId = inflowXml.GetLong(Xml.PartitionId);
            inflow.PartitionEntityId = inflowXml.GetLong(Xml.PartitionEntityId);
            inflow.PartitionPath = inflowXml.GetString(Xml.PartitionPath);
            // Read and write both use ResolvePartitionType.Default as the default, so the two
            // sides agree.
            inflow.ResolvePartition = inflowXml.GetEnum(Xml.ResolvePartition, ResolvePartitionType.Default);

            var sourcesXml = inflowXml.Element(Xml.Sources);
            if (sourcesXml != null)
            {
                // A new SourceLoader is built per call from this loader's Session. Items are
                // appended, so inflow.Sources must already be non-null.
                var setLoader = new SourceLoader(Session);
                inflow.Sources.AddRange(setLoader.CreateListFromXml(sourcesXml));
            }
        }

        protected override void createXml(Inflow inflow, XElement inflowXml)
        {
            inflowXml.SetValue(Xml.Name, inflow.Name);
            inflowXml.SetValue(Xml.PartitionId, inflow.PartitionId, 0L);
            inflowXml.SetValue(Xml.PartitionEntityId, inflow.PartitionEntityId, 0L);
            inflowXml.SetValue(Xml.PartitionPath, inflow.PartitionPath);
            inflowXml.SetValue(Xml.ResolvePartition, inflow.ResolvePartition, ResolvePartitionType.Default);

            // A null or empty Sources list writes no element, and reading that XML back adds no
            // sources.
            if (inflow.Sources != null && inflow.Sources.Any())
            {
                var setLoader = new SourceLoader(Session);
                var setsXml = setLoader.CreateListXml(inflow.Sources, Xml.Sources);
                inflowXml.Add(setsXml);
            }
        }
        #endregion
        
        /// <summary>
        /// Element names for the Inflow format; Inflow and Inflows match the strings passed to the
        /// base constructor.
        /// </summary>
        public static class Xml
        {
            public const string Inflow = "Inflow";
            public const string Inflows = "Inflows";
            public const string Name = "Name";
            public const string PartitionId = "PartitionId";
            public const string PartitionEntityId = "PartitionEntityId";
            public const string PartitionPath = "PartitionPath";
            public const string ResolvePartition = "ResolvePartition";
            public const string Sources = "Sources";
            public const string Source = "Source";
        }
    }
}
