/*
 * Reads and writes ReportableDataSource XML on top of AppResourceLoaderBase, which handles the
 * shared resource fields first in both directions. Each scalar setting maps to a value of the same
 * name. DataSourceSchema is XML-decoded on read and encoded on write, and null is treated as
 * empty. The nested DataSource and Criteria parts are handed to DataSourceLoader and to
 * DataSourceCriteriaLoader, which gets this loader's session. Report columns live in a Columns
 * element with one Column child each. Both directions use the same names, including MainEntiyDef
 * as spelled.
 */
namespace alnevan.galnelio.data.loader {
    using alnevan.galnelio.appresource;
    using alnevan.galnelio.appList;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.session;
    using alnevan.galnelio.utility;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    public class ReportableDataSourceLoader : AppResourceLoaderBase<ReportableDataSource> {

        /// <summary>
        /// With no session given, a null session reaches the base and, later, the criteria loader.
        /// </summary>
        public ReportableDataSourceLoader() : this(null) {
        }

        public ReportableDataSourceLoader(SessionInstance session)
            : base("ReportableDataSource", "ReportableDataSources", session) {

            // The session is kept on the loader because the nested DataSourceCriteriaLoader is
            // created with it in both directions.
            Session = session;
        }

        /// <summary>
        /// The base runs first, so the common resource fields are filled before the report-specific
        /// ones.
        /// </summary>
        protected override void createFromXml(XElement reportableDataSourceXml, ReportableDataSource reportableDataSource) {
            base.createFromXml(reportableDataSourceXml, reportableDataSource);

            reportableDataSource.ReportLabel = reportableDataSourceXml.GetString("ReportLabel");
            reportableDataSource.DataViewDefinition = reportableDataSourceXml.GetString("DataViewDefinition");
            reportableDataSource.ReportTitle = reportableDataSourceXml.GetString("ReportTitle");
            reportableDataSource.AppName = reportableDataSourceXml.GetString("AppName");
            reportableDataSource.Keyword = reportableDataSourceXml.GetString("Keyword");
            // Partition is read as a long and written with 0L as its default value.
            reportableDataSource.Partition = reportableDataSourceXml.GetLong("Partition");
            reportableDataSource.MainEntiyDef = reportableDataSourceXml.GetString("MainEntiyDef");
            reportableDataSource.ListName = reportableDataSourceXml.GetString("ListName");
            // A missing or unknown ListType becomes AppListType.Default; on write it is stored by
            // enum name, which GetEnum reads back.
            reportableDataSource.ListType = reportableDataSourceXml.GetEnum<AppListType>("ListType", AppListType.Default);
            string dataSourceSchema = reportableDataSourceXml.GetString("DataSourceSchema");
            // A null schema becomes empty before decoding, so the property is never null after
            // loading.
            reportableDataSource.DataSourceSchema = StringHelper.XmlDecode(dataSourceSchema ?? string.Empty);


            // Descendants searches the whole subtree, not only direct children, and the first
            // DataSource in document order is taken. If there is none, the property keeps its
            // prior value.
            XElement dsXml = reportableDataSourceXml.Descendants("DataSource").FirstOrDefault();
            if (dsXml != null) {
                var loader = new DataSourceLoader();
                reportableDataSource.DataSource = loader.CreateFromXml(dsXml);
            }


            // Criteria is found the same way, as the first Criteria element at any depth; without
            // one, Criteria is left untouched.
            XElement criteriaXml = reportableDataSourceXml.Descendants("Criteria").FirstOrDefault();
            if (criteriaXml != null) {
                var loader = new DataSourceCriteriaLoader(this.Session);
                reportableDataSource.Criteria = loader.CreateFromXml(criteriaXml);
            }


            // Only direct Column children of the first Columns element are read, and each is
            // appended to Columns in document order.
            XElement columnsXml = reportableDataSourceXml.Descendants("Columns").FirstOrDefault();
            if (columnsXml != null) {
                foreach (XElement columnXml in columnsXml.Elements("Column")) {
                    ReportableColumn column = new ReportableColumn();
                    column.DataSourceField = columnXml.GetString("DataSourceField");
                    column.DataViewColumnRef = columnXml.GetString("DataViewColumnRef");
                    column.HeaderLabel = columnXml.GetString("HeaderLabel");
                    column.EntityName = columnXml.GetString("EntityName");
                    // The two flags default to false and the data type to Default when the value
                    // is missing.
                    column.IncludeHasEntities = columnXml.GetBool("IncludeHasEntities", false);
                    column.UseFormat = columnXml.GetBool("UseFormat", false);
                    column.DataType = columnXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);

                    reportableDataSource.Columns.Add(column);
                }
            }

        }

        protected override void createXml(ReportableDataSource reportableDataSource, XElement reportableDataSourceXml) {
            base.createXml(reportableDataSource, reportableDataSourceXml);

            reportableDataSourceXml.SetValue("ReportLabel", reportableDataSource.ReportLabel);
            reportableDataSourceXml.SetValue("DataViewDefinition", reportableDataSource.DataViewDefinition);
            reportableDataSourceXml.SetValue("ReportTitle", reportableDataSource.ReportTitle);
            reportableDataSourceXml.SetValue("AppName", reportableDataSource.AppName);
            reportableDataSourceXml.SetValue("Keyword", reportableDataSource.Keyword);
            // Partition is written with 0L passed as its default, matching the value a missing
            // Partition reads back as.
            reportableDataSourceXml.SetValue("Partition", reportableDataSource.Partition, 0L);
            reportableDataSourceXml.SetValue("MainEntiyDef", reportableDataSource.MainEntiyDef);
            reportableDataSourceXml.SetValue("ListName", reportableDataSource.ListName);
            reportableDataSourceXml.SetValue("ListType", reportableDataSource.ListType.ToString());
            // A null schema is encoded as empty, matching the read side.
            reportableDataSourceXml.SetValue("DataSourceSchema", StringHelper.XmlEncode(reportableDataSource.DataSourceSchema ?? string.Empty));


            // Nested parts are written only when present, as child elements in the order
            // DataSource, Criteria, Columns.
            if (reportableDataSource.DataSource != null) {
                var loader = new DataSourceLoader();
                reportableDataSourceXml.Add(loader.CreateXml(reportableDataSource.DataSource));
            }

            if (reportableDataSource.Criteria != null) {
                var loader = new DataSourceCriteriaLoader(this.Session);
                reportableDataSourceXml.Add(loader.CreateXml(reportableDataSource.Criteria));
            }

            // No Columns element is written for a null or empty list, so reading it back adds no
            // columns.
            if (reportableDataSource.Columns != null && reportableDataSource.Columns.Count > 0) {

                XElement columnsXml = new XElement("Columns");

                foreach (ReportableColumn column in reportableDataSource.Columns) {
                    XElement columnXml = new XElement("Column");

                    columnXml.SetValue("DataSourceField", column.DataSourceField);
                    columnXml.SetValue("DataViewColumnRef", column.DataViewColumnRef);
                    columnXml.SetValue("HeaderLabel", column.HeaderLabel);
                    columnXml.SetValue("EntityName", column.EntityName);
                    columnXml.SetValue("DataType", column.DataType.ToString());
                    columnXml.SetValue("IncludeHasEntities", column.IncludeHasEntities, false);
                    columnXml.SetValue("UseFormat", column.UseFormat, false);

                    columnsXml.Add(columnXml);
                }

                reportableDataSourceXml.Add(columnsXml);

            }
        }

    }

}
