/*
 * Reads and writes GetResult objects, the reply to a get request. Reading first takes the Id, the
 * ManualRefresh flag and the common result fields. Only when those report no errors does it go on
 * to the data source name, parameters, entity definitions, column definitions, entity set,
 * criteria, exports and notification entity names. Entity definitions must be read before the
 * entity set, because the entity set loader is built from them. Writing covers a smaller set: Id,
 * data source name, ManualRefresh, parameters, entity definitions, entity set and column
 * definitions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.xml;

namespace alnevan.galnelio.service.get.loader
{
    public class GetResultLoader : LoaderBase<GetResult>
    {
        #region Constructors

        public GetResultLoader(SessionInstance sessionInstance) 
            : base("Get", "Gets", sessionInstance)
        {
        }

        #endregion

        #region Methods

        protected override void createFromXml(XElement getResultXml, GetResult getResult)
        {
            getResult.Id = getResultXml.GetString("Id");

            getResult.ManualRefresh = getResultXml.GetEnum("ManualRefresh", BooleanType.Default);

            ResultHelper.FillResult(getResultXml, getResult);

            // Reading attributes
            if (!getResult.HasErrors)
            {
                // Everything from here on is read only when FillResult reported no errors, so an
                // error result carries just its Id, ManualRefresh and result fields.
                getResult.DataSourceName = getResultXml.GetString("DataSource");

                // Read the parameters
                XElement parametersXml = getResultXml.Element("Parameters");
                if (parametersXml != null)
                {
                    var parameterLoader = new ParameterLoader();

                    foreach (XElement parameterXml in parametersXml.Elements("Parameter"))
                    {
                        // Each Parameter child is appended, in document order, to the collection
                        // the result already holds.
                        getResult.Parameters.Add(parameterLoader.CreateFromXml(parameterXml));
                    }
                }

                // Read the entitydefs
                XElement entityDefsXml = (from descendant in getResultXml.Descendants("EntityDefs") select descendant).FirstOrDefault();
                // Descendants searches the whole subtree and takes the first EntityDefs in
                // document order, so a wrapper nested at any depth is found. Without one,
                // EntityDef elements directly under the result element are read instead.
                if (entityDefsXml != null)
                {
                    var entityDefLoader = new EntityDefLoader();

                    foreach (XElement entityDefXml in entityDefsXml.Elements("EntityDef"))
                    {
                        EntityDef entityDef = entityDefLoader.CreateFromXml(entityDefXml);

                        getResult.EntityDefs.Add(entityDef);
                    }
                }
                else
                {
                    IEnumerable<XElement> entityDefsXmlColl = getResultXml.Elements("EntityDef");
                    var entityDefLoader = new EntityDefLoader();

                    foreach (XElement defXml in entityDefsXmlColl)
                    {
                        EntityDef entityDef = entityDefLoader.CreateFromXml(defXml);
                        getResult.EntityDefs.Add(entityDef);
                    }
                }

                //read the column definitions
                XElement columnDefsXml = (from descendant in getResultXml.Descendants("ColumnDefs")
                                          select descendant).FirstOrDefault();
                // This wrapper is also searched for anywhere in the subtree, but unlike entity
                // definitions there is no fallback: with no ColumnDefs wrapper, no column
                // definitions are read.
                if (columnDefsXml != null)
                {
                    var columnDefLoader = new alnevan.galnelio.data.loader.ColumnDefLoader();

                    foreach (XElement columnDefXml in columnDefsXml.Elements("ColumnDef"))
                    {
                        ColumnDef columnDef = columnDefLoader.CreateFromXml(columnDefXml);
                        getResult.ColumnDefs.Add(columnDef);
                    }
                }

                // Read the EntitySet
                XElement entitySetXml = getResultXml.Element("EntitySet");
                if (entitySetXml != null)
                {
                   // Built from the entity definitions just read, which is why this section must
                   // come after them.
                   var  entitySetLoader = new EntitySetLoader(getResult.EntityDefs, Session);

                    getResult.EntitySet = entitySetLoader.CreateFromXml(entitySetXml);
                }

                // Read the property crtieria
                XElement criteriaXml = getResultXml.Element("Criteria");
                if (criteriaXml != null)
                {
                    var dataSourceCriteriaLoader = new DataSourceCriteriaLoader(Session);

                    getResult.Criteria = dataSourceCriteriaLoader.CreateFromXml(criteriaXml);
                }

                // Exports
                XElement exportsXml = getResultXml.Element("Exports");
                if (exportsXml != null)
                {
                    foreach (XElement exportXml in exportsXml.Elements("Export"))
                    {
                        // Each Export element is kept as its XML, wrapped in XmlData, and not
                        // parsed further.
                        getResult.Exports.Add(new XmlData(exportXml));
                    }
                }

                // Notification Entity Defs
                XElement notificationEntityDefsXml = getResultXml.Element("NotificationEntityDefs");
                if (notificationEntityDefsXml != null)
                {
                    // A new set replaces any earlier one, and repeated names collapse to one
                    // entry, so three EntityDef children named A, B and A give a set of two.
                    getResult.NotificationEntityDefs = new HashSet<string>();

                    foreach (XElement entityDefXml in notificationEntityDefsXml.Elements("EntityDef"))
                    {
                        string entityDefName = entityDefXml.GetString("Name");

                        getResult.NotificationEntityDefs.Add(entityDefName);
                    }
                }
            }
        }

        /// <summary>
        /// Each section below is added unconditionally, unlike the reader, which skips missing
        /// ones; criteria, exports and notification entity names are not written.
        /// </summary>
        protected override void createXml(GetResult getResult, XElement getResultXml)
        {
            getResultXml.SetValue("Id", getResult.Id);
            getResultXml.SetValue("DataSource", getResult.DataSourceName);

            getResultXml.SetValue("ManualRefresh", getResult.ManualRefresh, BooleanType.Default);

            // Parameter Collection
            var parameterCollXml = new ParameterCollectionLoader();

            getResultXml.Add(parameterCollXml.CreateXml(getResult.Parameters));

            // EntityDefs
            var entityDefLoader = new EntityDefLoader();

            XElement entityDefsXml = entityDefLoader.CreateListXml(getResult.EntityDefs);

            getResultXml.Add(entityDefsXml);

            //EntitySet
            var entitySetXMl = new EntitySetLoader(getResult.EntityDefs, Session);

            // Built with the same entity definitions that were written just above.
            XElement entitySetXml = entitySetXMl.CreateXml(getResult.EntitySet);

            getResultXml.Add(entitySetXml);

            //columndefs
            var columnDefLoader = new alnevan.galnelio.data.loader.ColumnDefLoader();

            XElement columnDefsXml = columnDefLoader.CreateListXml(getResult.ColumnDefs);

            getResultXml.Add(columnDefsXml);
        }
        #endregion
    }
}
