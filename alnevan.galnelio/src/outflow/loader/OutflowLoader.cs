/*
 * Maps an Outflow to and from XML through LoaderBase, which is given the element names for a
 * single outflow and for a list of them. createFromXml reads the name, the partition fields, two
 * enums with defaults, optional parameters and optional named entity sources. createXml writes the
 * same fields and delegates parameters to ParameterCollectionLoader. Named entity source ids are
 * stored as one comma-separated string of longs, so the writer and the reader must agree on that
 * format.
 */
using System.Collections.Generic;
using System.Xml; 
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.loader
{
    public class OutflowLoader : LoaderBase<Outflow>
    {
        public OutflowLoader(SessionInstance sessionInstance)
            : base(Xml.Outflow, Xml.Outflows, sessionInstance)
        {
        }

        protected override void createFromXml(XElement outflowXml, Outflow outflow)
        {
            outflow.Name = outflowXml.GetString(Xml.Name);
            outflow.PartitionId = outflowXml.GetLong(Xml.PartitionId);
            outflow.PartitionPath = outflowXml.GetString(Xml.PartitionPath);
            outflow.ResolvePartition = outflowXml.GetEnum<ResolvePartitionType>(Xml.ResolvePartition, ResolvePartitionType.Default);
            outflow.ChildPartitionInclusion = outflowXml.GetEnum<ChildPartitionType>(Xml.ChildPartitionInclusion, ChildPartitionType.None);

            // Parameters are optional: without the element, the outflow's Parameters are left as
            // they were.
            var parametersXml = outflowXml.Element(Xml.Parameters);
            if (parametersXml != null)
            {
                var parameterCollectionLoader = new ParameterCollectionLoader();
                outflow.Parameters = parameterCollectionLoader.CreateFromXml(parametersXml);
            }

            var namedEntitySourcesXml = outflowXml.Element(Xml.NamedEntitySources);
            if (namedEntitySourcesXml != null)
            {
                // A new list is made only when the element exists, so a missing element leaves
                // NamedEntitySources untouched, while an empty element yields an empty list.
                outflow.NamedEntitySources = new List<NamedEntitySource>();
                foreach (var namedEntitySourceXml in namedEntitySourcesXml.Elements(Xml.NamedEntitySource))
                {
                    var namedEntitySource = new NamedEntitySource();
                    namedEntitySource.Name = namedEntitySourceXml.GetString(Xml.Name);

                    // An empty or missing Values string adds no ids.
                    var valuesString = namedEntitySourceXml.GetString(Xml.Values);
                    if (!string.IsNullOrEmpty(valuesString))
                    {
                        // For example "3,17,42" yields 3, 17 and 42. A piece that is not an
                        // integer, such as the empty piece in "3,,42", makes long.Parse throw a
                        // FormatException and stops the load.
                        var values = valuesString.Split(',');
                        foreach (var value in values)
                        {
                            var id = long.Parse(value);
                            namedEntitySource.Values.Add(id);
                        }
                    }

                    outflow.NamedEntitySources.Add(namedEntitySource);
                }
            }
        }
        
        protected override void createXml(Outflow outflow, XElement outflowXml)
        {
            outflowXml.SetValue(Xml.Name, outflow.Name);
            outflowXml.SetValue(Xml.PartitionId, outflow.PartitionId);
            outflowXml.SetValue(Xml.PartitionPath, outflow.PartitionPath);
            // The defaults passed here are the same ones createFromXml reads with, keeping the two
            // directions in step.
            outflowXml.SetValue(Xml.ResolvePartition, outflow.ResolvePartition, ResolvePartitionType.Default);
            outflowXml.SetValue(Xml.ChildPartitionInclusion, outflow.ChildPartitionInclusion, ChildPartitionType.None);

            // Parameters are written only when there is at least one, so an empty collection
            // writes no element.
            if (outflow.Parameters != null && outflow.Parameters.Count > 0)
            {
                var parameterLoader = new ParameterCollectionLoader();
                var parametersXml = parameterLoader.CreateXml(outflow.Parameters);
                outflowXml.Add(parametersXml);
            }

            // Written whenever the list is not null, even when it is empty, so an empty list reads
            // back as an empty list rather than null.
            if (outflow.NamedEntitySources != null)
            {
                var namedEntitySourcesXml = new XElement(Xml.NamedEntitySources);
                foreach (var namedEntitySource in outflow.NamedEntitySources)
                {
                    var namedEntitySourceXml = new XElement(Xml.NamedEntitySource);

                    var values = new System.Text.StringBuilder();
                    // The first id is written bare and later ones with a leading comma, so ids 5
                    // and 9 give "5,9". A null Values list writes an empty string.
                    if (namedEntitySource.Values != null)
                    {
                        foreach (var id in namedEntitySource.Values)
                        {
                            if (values.Length == 0)
                            {
                                values.Append(id.ToString());
                            }
                            else
                            {
                                values.AppendFormat(",{0}", id);
                            }
                        }
                    }

                    namedEntitySourceXml.SetValue(Xml.Name, namedEntitySource.Name);
                    namedEntitySourceXml.SetValue(Xml.Values, values.ToString());

                    namedEntitySourcesXml.Add(namedEntitySourceXml);
                }

                outflowXml.Add(namedEntitySourcesXml);
            }
        }

        private static class Xml
        {
            public const string Outflow = "Outflow";
            public const string Outflows = "Outflows";
            public const string Name = "Name";
            public const string Parameters = "Parameters";
            public const string PartitionId = "PartitionId";
            public const string PartitionPath = "PartitionPath";
            public const string ResolvePartition = "ResolvePartition";
            public const string ChildPartitionInclusion = "ChildPartitionInclusion";
            public const string NamedEntitySources = "NamedEntitySources";
            public const string NamedEntitySource = "NamedEntitySource";
            public const string Values = "Values";
        }
    }
}
