/*
 * Maps a DataSource to and from XML. CreateFromParentXml chooses between a bare reference, a full
 * inline definition parsed through CreateFromXml, and an empty DataSource. The overridden
 * createFromXml and createXml handle the scalar settings and pass each nested section (scripts,
 * permission, parameters, select, from, where, order, results, dependencies) to its own loader.
 * The session given at construction goes to the parameter and result loaders, while one static
 * dependency loader is shared by all instances. Reading looks up each child by name, so the
 * element order that createXml writes does not matter to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.get.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.common;

namespace alnevan.galnelio.data.loader
{
    public class DataSourceLoader : AppResourceLoaderBase<DataSource>
    {
        /// <summary>
        /// Created once by the static constructor and shared by every DataSourceLoader; the other
        /// nested loaders are built fresh on each call.
        /// </summary>
        private static EntityDefDependencyLoader _entityDefDependencyLoader;

        static DataSourceLoader()
        {
            _entityDefDependencyLoader = new EntityDefDependencyLoader();
        }

        /// <summary>
        /// Builds a loader with no session, so the parameter and result loaders it creates also
        /// receive null.
        /// </summary>
        public DataSourceLoader()
            : this(null)
        {
        }

        public DataSourceLoader(SessionInstance session)
            : base("DataSource", "DataSources", session)
        {
            // Kept on Session so createFromXml and createXml can hand it to
            // ParameterCollectionLoader and GetResultLoader.
            Session = session;
        }

        /// <summary>
        /// A non-empty value under elementName wins: the result is a reference-only DataSource with
        /// just Ref set, and nothing else is parsed. Otherwise a child element of that name is
        /// parsed in full, and when neither exists an empty DataSource is returned rather than
        /// null.
        /// </summary>
        public DataSource CreateFromParentXml(XElement parentXml, string elementName)
        {
            if (!String.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return new DataSource {Ref = parentXml.GetString(elementName)};
            }
            return parentXml.Element(elementName) != null
                       ? CreateFromXml(parentXml.Element(elementName))
                       : new DataSource();
        }

        /// <summary>
        /// Base fields are read first, then each setting with its own fallback; an absent optional
        /// section leaves the DataSource's existing value untouched.
        /// </summary>
        protected override void createFromXml(XElement dataSourceXml, DataSource dataSource)
        {
            base.createFromXml(dataSourceXml, dataSource);

            dataSource.Ref = dataSourceXml.GetString("Ref");

            // Fallbacks when a setting is absent are SelectMode Data, SaveMode IsDirty,
            // ChildPartitionMode Default and Access Read; createXml writes these back by name so
            // they can be read here again.
            dataSource.SelectMode = dataSourceXml.GetEnum("SelectMode", DataSourceSelectMode.Data);
            dataSource.SaveMode = dataSourceXml.GetEnum("SaveMode", DataSourceSaveMode.IsDirty);
            dataSource.ChildPartitionMode = EnumHelper<DataSourceChildPartitionMode>.Parse(dataSourceXml.GetString("ChildPartitionMode"),
                                                                                           DataSourceChildPartitionMode.Default);
            dataSource.Access = EnumHelper<DataSourceAccessType>.Parse(dataSourceXml.GetString("Access"), DataSourceAccessType.Read);
            dataSource.Description = dataSourceXml.GetString("Description");
            dataSource.Version = dataSourceXml.GetString("Version");
            dataSource.Label = dataSourceXml.GetString("Label");
            // The App fallback here is the same default that createXml passes when writing
            // PartitionScope.
            dataSource.PartitionScope = dataSourceXml.GetEnum("PartitionScope", PartitionScope.App);
            dataSource.Source = dataSourceXml.GetString("Source");
            dataSource.SourceField = dataSourceXml.GetString("SourceField");
            dataSource.LoadDefaultsWithContext = dataSourceXml.GetEnum("LoadDefaultsWithContext", BooleanType.Default);

            dataSource.LineageEntityDef = dataSourceXml.GetString("LineageEntityDef");
            dataSource.Deleted = dataSourceXml.GetBool("Deleted", false);

            // One ScriptSettingsLoader serves both script slots, which differ only in element
            // name.
            var scriptSettingsLoader = new ScriptSettingsLoader();
            dataSource.PlatformScript = scriptSettingsLoader.CreateFromParentXml(dataSourceXml, "PlatformScript");
            dataSource.HostScript = scriptSettingsLoader.CreateFromParentXml(dataSourceXml, "HostScript");

            var permissionXml = dataSourceXml.Element("Permission");
            if (permissionXml != null)
            {
                var permissionLoader = new PermissionLoader();
                dataSource.Permission = permissionLoader.CreateFromXml(permissionXml);
            }

            var queryXml = dataSourceXml.Element("Query");
            if (queryXml != null)
            {
                // The Query section is kept as a property collection over the raw element rather
                // than a typed model, and createXml writes it back through
                // Query.Properties.CreateXml.
                dataSource.Query = new Query(new PropertyCollection(queryXml, ""));
            }

            var parametersXml = dataSourceXml.Element("Parameters");
            if (parametersXml != null)
            {
                var parametersLoader = new ParameterCollectionLoader(Session);
                dataSource.Parameters = parametersLoader.CreateFromXml(parametersXml);
            }

            if (dataSourceXml.Element("Select") != null)
            {
                var selectLoader = new SelectLoader();
                dataSource.Select = selectLoader.CreateListFromXml(dataSourceXml.Element("Select"));
            }

            if (dataSourceXml.Element("From") != null)
            {
                var fromLoader = new FromLoader();
                dataSource.From = fromLoader.CreateListFromXml(dataSourceXml.Element("From"));
            }

            var inXml = dataSourceXml.Element("In");
            if (inXml != null)
            {
                // In has no loader of its own; its four match settings are read directly under
                // dotted names, and createXml writes them back under the same names.
                var inValue = new In
                                  {
                                      MatchFrom = inXml.GetString("Match.From"),
                                      MatchTo = inXml.GetString("Match.To"),
                                      MatchEntityDef = inXml.GetString("Match.EntityDef"),
                                      MatchPartition = inXml.GetString("Match.Partition")
                                  };
                dataSource.In = inValue;
            }

            if (dataSourceXml.Element("Where") != null)
            {
                var whereLoader = new ConditionalLoader();
                dataSource.Where = whereLoader.CreateListFromXml(dataSourceXml.Element("Where"));
            }

            if (dataSourceXml.Element("Order") != null)
            {
                var sortLoader = new SortLoader();
                // The list read from Order is stored in Sort, and createXml writes Sort back under
                // Order.
                dataSource.Sort = sortLoader.CreateListFromXml(dataSourceXml.Element("Order"));
            }

            var getResultsXml = dataSourceXml.Element("GetResults");
            if (getResultsXml != null)
            {
                var getResultLoader = new GetResultLoader(Session);
                // Every child of GetResults is parsed whatever its element name, and each result
                // is appended to the existing GetResults collection rather than replacing it.
                foreach (var resultXml in getResultsXml.Elements())
                {
                    dataSource.GetResults.Add(getResultLoader.CreateFromXml(resultXml));
                }
            }

            var dependenciesXml = dataSourceXml.Element("EntityDefDependencies");
            if (dependenciesXml != null)
            {
                // AddRange appends in the same way as the GetResults handling above.
                dataSource.EntityDefDependencies.AddRange(_entityDefDependencyLoader.CreateListFromXml(dependenciesXml));
            }

            var notificationEntityDefs = dataSourceXml.Element("NotificationEntityDefs");
            if (notificationEntityDefs != null)
            {
                // Only children named EntityDef are taken, and each keeps just its Name value as a
                // plain string.
                foreach (var entityDefXml in notificationEntityDefs.Elements("EntityDef"))
                {
                    dataSource.NotificationEntityDefs.Add(entityDefXml.GetString("Name"));
                }
            }
        }

        /// <summary>
        /// Writes the same settings that createFromXml reads. Optional sections are added only when
        /// set and, for collections, non-empty, so an empty list produces no element and reads back
        /// as the DataSource's initial value.
        /// </summary>
        protected override void createXml(DataSource dataSource, XElement dataSourceXml)
        {
            base.createXml(dataSource, dataSourceXml);

            dataSourceXml.SetValue("Ref", dataSource.Ref);

            dataSourceXml.SetValue("SelectMode", dataSource.SelectMode.ToString());
            dataSourceXml.SetValue("SaveMode", EnumHelper<DataSourceSaveMode>.ToString(dataSource.SaveMode));
            dataSourceXml.SetValue("ChildPartitionMode", EnumHelper<DataSourceChildPartitionMode>.ToString(dataSource.ChildPartitionMode));
            dataSourceXml.SetValue("Access", EnumHelper<DataSourceAccessType>.ToString(dataSource.Access));
            // Permission is added here, ahead of the scalar settings and unlike the read order;
            // since reading finds children by name, this position has no effect on a round trip.
            if (dataSource.Permission != null) dataSourceXml.Add(new PermissionLoader().CreateXml(dataSource.Permission));

            dataSourceXml.SetValue("Description", dataSource.Description);
            dataSourceXml.SetValue("Label", dataSource.Label);
            dataSourceXml.SetValue("Version", dataSource.Version);
            dataSourceXml.SetValue("PartitionScope", dataSource.PartitionScope, PartitionScope.App);
            dataSourceXml.SetValue("Source", dataSource.Source);
            dataSourceXml.SetValue("SourceField", dataSource.SourceField);
            dataSourceXml.SetValue("LoadDefaultsWithContext", dataSource.LoadDefaultsWithContext, BooleanType.Default);
            dataSourceXml.SetValue("LineageEntityDef", dataSource.LineageEntityDef);
            dataSourceXml.SetValue("Deleted", dataSource.Deleted, false);

            var scriptSettingsLoader = new ScriptSettingsLoader();
            scriptSettingsLoader.CreateInParentXml(dataSourceXml, "PlatformScript", dataSource.PlatformScript);
            scriptSettingsLoader.CreateInParentXml(dataSourceXml, "HostScript", dataSource.HostScript);

            if (dataSource.Query != null)
            {
                dataSourceXml.Add(dataSource.Query.Properties.CreateXml());
            }

            if (dataSource.Parameters != null && dataSource.Parameters.Count > 0)
            {
                var parametersLoader = new ParameterCollectionLoader(Session);
                dataSourceXml.Add(parametersLoader.CreateXml(dataSource.Parameters, "Parameters"));
            }
            if (dataSource.Select != null && dataSource.Select.Count > 0)
            {
                var selectLoader = new SelectLoader();
                dataSourceXml.Add(selectLoader.CreateXmlFromList(dataSource.Select, "Select"));
            }

            // Besides being non-empty, the From list is written only when its first entry's type
            // is not None; later entries are not checked.
            if (dataSource.From != null && dataSource.From.Count > 0 && dataSource.From[0].Type != FromSourceType.None)
            {
                var fromLoader = new FromLoader();
                dataSourceXml.Add(fromLoader.CreateXmlFromList(dataSource.From, "From"));
            }

            if (dataSource.In != null)
            {
                var inXml = new XElement("In");
                inXml.SetValue("Match.From", dataSource.In.MatchFrom);
                inXml.SetValue("Match.To", dataSource.In.MatchTo);
                inXml.SetValue("Match.EntityDef", dataSource.In.MatchEntityDef);
                inXml.SetValue("Match.Partition", dataSource.In.MatchPartition);
                dataSourceXml.Add(inXml);
            }

            if (dataSource.Where != null && dataSource.Where.Count > 0)
            {
                var whereLoader = new ConditionalLoader();
                dataSourceXml.Add(whereLoader.CreateXmlFromList(dataSource.Where, "Where"));
            }

            if (dataSource.Sort != null && dataSource.Sort.Count > 0)
            {
                var sortLoader = new SortLoader();
                dataSourceXml.Add(sortLoader.CreateXmlFromList(dataSource.Sort, "Order"));
            }

            if (dataSource.GetResults != null && dataSource.GetResults.Count > 0)
            {
                var xml = new XElement("GetResults");
                var getResultLoader = new GetResultLoader(Session);
                foreach (GetResult result in dataSource.GetResults)
                {
                    xml.Add(getResultLoader.CreateXml(result));
                }
                dataSourceXml.Add(xml);
            }

            if (dataSource.EntityDefDependencies != null && dataSource.EntityDefDependencies.Count > 0)
            {
                dataSourceXml.Add(_entityDefDependencyLoader.CreateListXml(dataSource.EntityDefDependencies, "EntityDefDependencies"));
            }

            if (dataSource.NotificationEntityDefs != null && dataSource.NotificationEntityDefs.Count > 0)
            {
                var entityDefsXml = new XElement("NotificationEntityDefs");
                foreach (var entityDef in dataSource.NotificationEntityDefs)
                {
                    // Each name becomes its own EntityDef element with a Name value, which is the
                    // shape createFromXml expects under NotificationEntityDefs.
                    var entityDefNode = new XElement("EntityDef");
                    entityDefNode.SetValue("Name", entityDef);
                    entityDefsXml.Add(entityDefNode);
                }
                dataSourceXml.Add(entityDefsXml);
            }
        }
    }
}
