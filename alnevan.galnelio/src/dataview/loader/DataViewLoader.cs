/*
 * Two loaders convert data view definitions to and from XML. DataViewDefLoader handles a
 * DataViewDef: string settings, a key, a data source and a list of ColumnDef entries.
 * DataViewLoader handles a DataView: its settings, key, data source, controls used as columns,
 * column references, Where conditions and Order sorts. Each nested part goes to its own loader.
 * DataViewLoader.CreateXml writes settings as attributes, while DataViewDefLoader.CreateXml writes
 * them through SetValue.
 */
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.dataview.loader
{
    public class DataViewDefLoader
    {
        public DataViewDef CreateFromXml(XElement dataViewDefXml)
        {
            DataViewDef dataViewDef = new DataViewDef();

            // Descendants searches at any depth, and FirstOrDefault takes the first match in
            // document order, or null when there is none.
            XElement columnDefsXml = dataViewDefXml.Descendants("ColumnDefs").FirstOrDefault();
            XElement dsourceXml = dataViewDefXml.Descendants("DataSource").FirstOrDefault();

            // Without a Key element, Key keeps whatever value the new DataViewDef started with.
            if (dataViewDefXml.Element("Key") != null)
            {
                XElement keyXml =dataViewDefXml.Element("Key");
                EntityKeyLoader keyLoader = new EntityKeyLoader();
                dataViewDef.Key = keyLoader.CreateFromXml(keyXml);
            }

            dataViewDef.Name = dataViewDefXml.GetString("Name");
            dataViewDef.AppName = dataViewDefXml.GetString("AppName");
            dataViewDef.ListName = dataViewDefXml.GetString("ListName");
            dataViewDef.Label = dataViewDefXml.GetString("Label");
            dataViewDef.DataSourceFromDataView = dataViewDefXml.GetEnum<alnevan.galnelio.common.BooleanType>("DataSourceFromDataView", alnevan.galnelio.common.BooleanType.Default);

            if (dsourceXml != null)
            {
                DataSourceLoader dsLoader = new DataSourceLoader();
                dataViewDef.DataSource = dsLoader.CreateFromXml(dsourceXml);
            }

            if (columnDefsXml != null)
            {
                ColumnDefLoader columnDefLoader = new ColumnDefLoader();
                foreach (var cdXml in columnDefsXml.Elements("ColumnDef"))
                {
                    dataViewDef.ColumnsDef.Add(columnDefLoader.CreateFromXml(cdXml));
                }
            }

            return dataViewDef;
        }

        public XElement CreateXml(DataViewDef dataViewDef)
        {
            XElement dataViewXml = new XElement("DataViewDef");

            dataViewXml.SetValue("Name", dataViewDef.Name);
            dataViewXml.SetValue("AppName", dataViewDef.AppName);
            dataViewXml.SetValue("ListName", dataViewDef.ListName);
            dataViewXml.SetValue("Label", dataViewDef.Label);
            dataViewXml.SetValue("DataSourceFromDataView", dataViewDef.DataSourceFromDataView, alnevan.galnelio.common.BooleanType.Default);

            // Settings are written before the DataSource, Key and ColumnDefs children; the reader
            // finds each child by name, so reading does not depend on this order.
            DataSourceLoader sourceLoader = new DataSourceLoader();
            dataViewXml.Add(sourceLoader.CreateXml(dataViewDef.DataSource));

            EntityKeyLoader keyLoader = new EntityKeyLoader();
            dataViewXml.Add(keyLoader.CreateXml(dataViewDef.Key));

            // A non-null but empty ColumnsDef still writes an empty ColumnDefs element, which
            // reads back as no definitions.
            if (dataViewDef.ColumnsDef != null)
            {
                ColumnDefLoader columnDefLoader = new ColumnDefLoader();
                XElement columnDefsXml = new XElement("ColumnDefs");
                foreach (ColumnDef column in dataViewDef.ColumnsDef)
                {
                    columnDefsXml.Add(columnDefLoader.CreateXml(column));
                }
                dataViewXml.Add(columnDefsXml);
            }

            return dataViewXml;
        }
    }

    /// <summary>
    /// Reads and writes a DataView and its nested parts; the column helpers are public so callers
    /// can also convert column lists on their own.
    /// </summary>
    public class DataViewLoader
    {
        /// <summary>
        /// Accepts either Column or Control children. Column elements are used if at least one
        /// exists, otherwise Control elements are used. For example, a parent with one Column and
        /// two Control children yields a single entry.
        /// </summary>
        public List<Control> CreateColumnsFromXml(XElement columnsXml)
        {
            ControlLoader loader = new ControlLoader();
            List<Control> columns = (columnsXml.Elements("Column").Any() ? columnsXml.Elements("Column") : columnsXml.Elements("Control"))
                .Select(loader.CreateFromXml)
                .ToList();

            foreach (Control c in columns)
            {
                // A null or empty Type becomes GridColumn; a Type that is already set is kept.
                c.Type = string.IsNullOrEmpty(c.Type) ? "GridColumn" : c.Type;
            }

            return columns;
        }

        /// <summary>
        /// Always wraps the columns in a Controls element, the name CreateFromXml looks for,
        /// whatever element name they were read from.
        /// </summary>
        public XElement CreateColumnsXml(List<Control> columns)
        {
            ControlLoader loader = new ControlLoader();

            XElement columnsXml = new XElement("Controls");

            foreach (Control column in columns)
            {
                columnsXml.Add(loader.CreateXml(column));
            }

            return columnsXml;
        }

        /// <summary>
        /// Reads each direct DataViewColumn child through DataViewColumnsLoader in document order;
        /// other children are ignored, and no matching children gives an empty list.
        /// </summary>
        public List<DataViewColumnRef> CreateDataViewColumnsFromXml(XElement dataViewColumnsXml)
        {
            DataViewColumnsLoader loader = new DataViewColumnsLoader();
            List<DataViewColumnRef> dataViewColumns = new List<DataViewColumnRef>();
            
            foreach (XElement dcXml in dataViewColumnsXml.Elements("DataViewColumn"))
            {
                dataViewColumns.Add(loader.CreateFromXml(dcXml));
            }

            return dataViewColumns;
        }

        /// <summary>
        /// Writes a DataViewColumns element, the name CreateFromXml searches for; an empty list
        /// writes an empty element.
        /// </summary>
        public XElement CreateDataViewColumnsXml(List<DataViewColumnRef> dataViewColumns)
        {
            DataViewColumnsLoader loader = new DataViewColumnsLoader();

            XElement dataViewColumnsXml = new XElement("DataViewColumns");

            foreach (DataViewColumnRef dataViewColumn in dataViewColumns)
            {
                dataViewColumnsXml.Add(loader.CreateXml(dataViewColumn));
            }

            return dataViewColumnsXml;
        }

        public DataView CreateFromXml(XElement dataViewXml)
        {
            DataView dataView = new DataView();

            // Controls, DataSource and DataViewColumns are found at any depth, while Where must be
            // a direct child; each is null when absent.
            XElement controlsXml = dataViewXml.Descendants("Controls").FirstOrDefault();
            XElement dsourceXml = dataViewXml.Descendants("DataSource").FirstOrDefault();
            XElement dataViewColumnsXml = dataViewXml.Descendants("DataViewColumns").FirstOrDefault();
            XElement conditionsXml = dataViewXml.Elements("Where").FirstOrDefault();

            if (dataViewXml.Element("Key") != null)
            {
                XElement keyXml = dataViewXml.Element("Key");
                EntityKeyLoader keyLoader = new EntityKeyLoader();
                dataView.Key = keyLoader.CreateFromXml(keyXml);
            }


            dataView.DataViewDef = dataViewXml.GetString("DataViewDef");
            dataView.Name = dataViewXml.GetString("Name");
            dataView.Label = dataViewXml.GetString("Label");
            dataView.Type = dataViewXml.GetString("Type");
            dataView.GroupBy = dataViewXml.GetString("GroupBy");
            dataView.AppName = dataViewXml.GetString("AppName");
            dataView.ListName = dataViewXml.GetString("ListName");
            dataView.SelectAction = dataViewXml.GetString("SelectAction");
            dataView.DoubleClickAction = dataViewXml.GetString("DoubleClickAction");
            dataView.GroupByDataSource = dataViewXml.GetString("GroupByDataSource");
            // GroupByLookupListId is read as a long, IsDefault and IsEditable as bools, and the
            // other settings as strings.
            dataView.GroupByLookupListId = dataViewXml.GetLong("GroupByLookupListId");
            dataView.IsDefault = dataViewXml.GetBool("IsDefault");
            dataView.IsEditable = dataViewXml.GetBool("IsEditable");

            if (dsourceXml != null)
            {
                DataSourceLoader dsLoader = new DataSourceLoader();
                dataView.DataSource = dsLoader.CreateFromXml(dsourceXml);
            }

            // Columns is set only when Controls has at least one direct Control child. This path
            // uses ControlLoader.CreateListFromXml, not CreateColumnsFromXml, so no GridColumn
            // default is applied here.
            if (controlsXml != null && controlsXml.Elements("Control").Any())
            {
                ControlLoader controlLoader = new ControlLoader();
                dataView.Columns = controlLoader.CreateListFromXml(controlsXml);
            }

            // Column references go through this class's own CreateDataViewColumnsFromXml and are
            // set only when at least one DataViewColumn child exists.
            if (dataViewColumnsXml != null && dataViewColumnsXml.Elements("DataViewColumn").Any())
            {

                List<DataViewColumnRef> dataViewColumns =CreateDataViewColumnsFromXml(dataViewColumnsXml);
                dataView.ColumnsReferences = dataViewColumns;
            }

            // Unlike the two checks above, Where is loaded whenever the element exists, even if it
            // has no children.
            if (conditionsXml != null)
            {
                ConditionalLoader conditionLoader = new ConditionalLoader();
                dataView.Where = conditionLoader.CreateListFromXml(conditionsXml);
            }

            // Sorts come from a direct Order child; CreateXml writes that element only for a
            // non-empty list.
            if (dataViewXml.Element("Order") != null)
            {
                SortLoader sortingLoader = new SortLoader();
                dataView.Sorts = sortingLoader.CreateListFromXml(dataViewXml.Element("Order"));
            }

            return dataView;
        }

        public XElement CreateXml(DataView dataView)
        {
            XElement dataViewXml = new XElement("DataView");

            // Settings are written as attributes; SetAttributeValue with a null value leaves no
            // attribute, so null strings are simply absent.
            dataViewXml.SetAttributeValue("DataViewDef", dataView.DataViewDef);
            dataViewXml.SetAttributeValue("Name", dataView.Name);
            dataViewXml.SetAttributeValue("Label", dataView.Label);
            dataViewXml.SetAttributeValue("Type", dataView.Type);
            dataViewXml.SetAttributeValue("GroupBy", dataView.GroupBy);
            dataViewXml.SetAttributeValue("AppName", dataView.AppName);
            dataViewXml.SetAttributeValue("ListName", dataView.ListName);
           
            dataViewXml.SetAttributeValue("IsDefault", dataView.IsDefault);
            dataViewXml.SetAttributeValue("IsEditable", dataView.IsEditable);
            dataViewXml.SetAttributeValue("SelectAction", dataView.SelectAction);
            dataViewXml.SetAttributeValue("DoubleClickAction", dataView.DoubleClickAction);
            dataViewXml.SetAttributeValue("GroupByDataSource", dataView.GroupByDataSource);
            dataViewXml.SetAttributeValue("GroupByLookupListId", dataView.GroupByLookupListId);

            // DataSource is written only when set, so on reading such XML the DataSource property
            // is never assigned.
            if (dataView.DataSource != null)
            {
                DataSourceLoader sourceLoader = new DataSourceLoader();
                dataViewXml.Add(sourceLoader.CreateXml(dataView.DataSource));
            }

            EntityKeyLoader keyLoader = new EntityKeyLoader();
            dataViewXml.Add(keyLoader.CreateXml(dataView.Key));

            // Columns are written as the Controls element that CreateFromXml looks for.
            if (dataView.Columns != null)
            {
                dataViewXml.Add(CreateColumnsXml(dataView.Columns));
            }

            if (dataView.ColumnsReferences != null)
            {
                dataViewXml.Add(CreateDataViewColumnsXml(dataView.ColumnsReferences));
            }

            // Where and Order elements are written only for non-empty lists, under the names
            // CreateFromXml reads.
            if (dataView.Where != null && dataView.Where.Count > 0)
            {
                ConditionalLoader loader = new ConditionalLoader();
                dataViewXml.Add(loader.CreateXmlFromList(dataView.Where, "Where"));
            }

            if (dataView.Sorts != null && dataView.Sorts.Count > 0)
            {
                SortLoader sortLoader = new SortLoader();
                dataViewXml.Add(sortLoader.CreateXmlFromList(dataView.Sorts, "Order"));
            }

            return dataViewXml;
        }
    }
}
