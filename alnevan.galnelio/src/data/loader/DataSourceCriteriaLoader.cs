/*
 * Converts a DataSourceCriteria to and from an XML element named Criteria. Scalar settings such as
 * paging, partition, select mode and flags are read and written as named values on that element.
 * Nested parts (parameters, data fields, search criteria, a parameter entity and task shadow keys)
 * are handled as child elements, mostly by handing them to their own loaders, which all get this
 * loader's Session. createFromXml finds each child by name, so the order in which createXml
 * appends them does not matter on read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// Passes Criteria and Criterias to the base as the singular and plural element names, along
    /// with the session that the nested loaders use.
    /// </summary>
    public class DataSourceCriteriaLoader : LoaderBase<DataSourceCriteria>
    {
        public DataSourceCriteriaLoader(SessionInstance session) : base("Criteria", "Criterias", session) { }

        /// <summary>
        /// If an optional child element is absent, the matching property keeps whatever value the
        /// criteria object already had.
        /// </summary>
        protected override void createFromXml(XElement criteriaXml, DataSourceCriteria criteria)
        {
            criteria.Page = criteriaXml.GetLong("Page");
            criteria.PageSize = criteriaXml.GetLong("PageSize");
            criteria.IncludeColumnDefs = criteriaXml.GetBool("IncludeColumnDefs");
            criteria.IncludeEntityDefs = criteriaXml.GetBool("IncludeEntityDefs");
            criteria.IncludeLookups = criteriaXml.GetBool("IncludeLookups");
            criteria.PartitionId = criteriaXml.GetLong("PartitionId");
            criteria.PartitionName = criteriaXml.GetString("PartitionName");
            // SelectMode is given Data as its fallback, and ChildPartitionMode below is given
            // Default.
            criteria.SelectMode = criteriaXml.GetEnum("SelectMode", DataSourceSelectMode.Data);
            criteria.IgnorePaging = criteriaXml.GetBool("IgnorePaging");
            criteria.ChildPartitionMode = criteriaXml.GetEnum("ChildPartitionMode",
                                                              DataSourceChildPartitionMode.Default);
            criteria.RowOffset = criteriaXml.GetLong("RowOffset");
            // Deleted and AllowSelectTrimming are given an explicit false fallback.
            criteria.Deleted = criteriaXml.GetBool("Deleted", false);
            criteria.AllowSelectTrimming = criteriaXml.GetBool("AllowSelectTrimming", false);
            XElement taskShadowKeysXml = criteriaXml.Element("TaskShadowKeys");
            // The TaskShadowKeys list is built only when the wrapper element exists.
            if (null != taskShadowKeysXml)
            {
                List<Guid> taskShadowKeys = new List<Guid>();
                foreach (var e in taskShadowKeysXml.Elements())
                {
                    Guid taskShadowKey;
                    // Children with another name, or whose content does not parse as a Guid, are
                    // skipped. For example, a TaskShadowKey holding abc is dropped while its valid
                    // siblings are still kept.
                    if (e.IsElement("TaskShadowKey") &&
                        Guid.TryParse(e.GetInnerContent(), out taskShadowKey))
                    {
                        taskShadowKeys.Add(taskShadowKey);
                    }
                }
                // The list is assigned even when no child was valid, giving an empty list rather
                // than null.
                criteria.TaskShadowKeys = taskShadowKeys;
            }

            var parametersXml = criteriaXml.Element("Parameters");
            if (null != parametersXml)
            {
                var loader = new ParameterCollectionLoader(Session);
                criteria.Parameters = loader.CreateFromXml(parametersXml);
            }

            var dataFieldsXml = criteriaXml.Element(DataFieldCollectionXml.DataFields);
            if (null != dataFieldsXml)
            {
                var loader = new DataFieldCollectionLoader(Session);
                criteria.DataFields = loader.CreateFromXml(dataFieldsXml);
            }

            var searchCriteriaXml = criteriaXml.Element("SearchResultCriteria");
            if (searchCriteriaXml != null)
            {
                var loader = new SearchResultCriteriaLoader(Session);
                criteria.SearchResultCriteria = loader.CreateFromXml(searchCriteriaXml);
            }

           var parameterEntityXml = criteriaXml.Element("ParameterEntitySet");
            if (parameterEntityXml != null)
            {
                var loader = new EntitySetLoader(Session);
                var entitySet = loader.CreateFromXml(parameterEntityXml);
                // Only the first entity of the parsed set is used. This matches createXml, which
                // wraps the single ParameterEntity in a one-entity set.
                criteria.ParameterEntity = entitySet.Entities[0];
            }
        }

        /// <summary>
        /// Writes the scalar values first, then appends the child elements that apply.
        /// </summary>
        protected override void createXml(DataSourceCriteria criteria, XElement criteriaXml)
        {
            criteriaXml.SetValue("Page", criteria.Page, 0);
            criteriaXml.SetValue("PageSize", criteria.PageSize, 0);
            criteriaXml.SetValue("IncludeColumnDefs", criteria.IncludeColumnDefs, false);
            criteriaXml.SetValue("IncludeEntityDefs", criteria.IncludeEntityDefs, false);
            criteriaXml.SetValue("IncludeLookups", criteria.IncludeLookups, false);
            criteriaXml.SetValue("PartitionId", criteria.PartitionId, 0);
            criteriaXml.SetValue("PartitionName", criteria.PartitionName, null);
            // Enum values are written as their member names through ToString.
            criteriaXml.SetValue("SelectMode", criteria.SelectMode.ToString(), null);
            criteriaXml.SetValue("IgnorePaging", criteria.IgnorePaging, false);
            criteriaXml.SetValue("ChildPartitionMode", criteria.ChildPartitionMode.ToString(), null);
            criteriaXml.SetValue("RowOffset", criteria.RowOffset, 0);
            criteriaXml.SetValue("Deleted", criteria.Deleted, false);
            criteriaXml.SetValue("AllowSelectTrimming", criteria.AllowSelectTrimming, false);

            // Null or empty collections produce no element, so on read the property is left as it
            // was.
            if (null != criteria.Parameters && 0 < criteria.Parameters.Count)
            {
                var loader = new ParameterCollectionLoader(Session);
                criteriaXml.Add(loader.CreateXml(criteria.Parameters));
            }

            if (null != criteria.DataFields && 0 < criteria.DataFields.Count)
            {
                var loader = new DataFieldCollectionLoader(Session);
                criteriaXml.Add(loader.CreateXml(criteria.DataFields));
            }

            if (null != criteria.SearchResultCriteria)
            {
                var loader = new SearchResultCriteriaLoader(Session);
                criteriaXml.Add(loader.CreateXml(criteria.SearchResultCriteria));
            }

            if (null != criteria.ParameterEntity)
            {
                // Wraps the single entity in a new EntitySet because the parameter entity is
                // serialized through EntitySetLoader.
                EntitySet entitySet = new EntitySet();
                entitySet.Entities.Add(criteria.ParameterEntity);
                var loader = new EntitySetLoader(Session);
                // The element name is passed explicitly so that it matches the ParameterEntitySet
                // name that createFromXml looks up.
                XElement parameterEntityElt = loader.CreateXml(entitySet, "ParameterEntitySet");
                criteriaXml.Add(parameterEntityElt);
            }

            // Ensure we have valid Keys, otherwise we do not attempt to write anything to the DSCriteria Xml.
            if (null != criteria.TaskShadowKeys && 0 < criteria.TaskShadowKeys.Count())
            {
                var taskShadowKeysElt = new XElement("TaskShadowKeys");

                // Successively add child elements for each Key to the "TaskShadowKeys" XElement.
                foreach (var taskShadowKey in criteria.TaskShadowKeys)
                {
                    XElement taskShadowKeyElt = new XElement("TaskShadowKey");
                    // Guids are written as text in a form that Guid.TryParse accepts when the
                    // criteria are read back.
                    taskShadowKeyElt.SetValue(taskShadowKey);

                    taskShadowKeysElt.Add(taskShadowKeyElt);
                }
                criteriaXml.Add(taskShadowKeysElt);
            }
        }
    }
}
