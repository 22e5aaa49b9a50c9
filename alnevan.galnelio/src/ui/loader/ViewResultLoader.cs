/*
 * Converts a ViewResult to and from XML. CreateFromXml reads each optional section only when its
 * element is present and hands it to a section loader, mostly the static instances shared by every
 * ViewResultLoader. CreateXml writes the same sections back and skips many that are null or empty.
 * Currency definitions pass through property collections. The hub section is stored as JSON text:
 * a packed service call holding the step event and entity data, written and read with the same
 * AsyncServiceCall.JsonSettings.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.currency;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.service;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.loader;
using alnevan.galnelio.appList;
using Newtonsoft.Json;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.entity.data.lookup.loader;

namespace alnevan.galnelio.ui.loader
{
	public class ViewResultLoader
	{

        /// <summary>
        /// One instance of each of these section loaders serves every call on every
        /// ViewResultLoader instance.
        /// </summary>
        private static BlockScriptLoader _blockScriptLoader = new BlockScriptLoader();
        private static DataSourceLoader _dataSourceLoader = new DataSourceLoader();
        private static CompiledScriptLoader _compiledScriptLoader = new CompiledScriptLoader();
        private static EntityLoader _entityLoader = new EntityLoader(null);
        private static ViewLoader _viewLoader = new ViewLoader();
        private static WorkflowContextLoader _workflowContextLoader = new WorkflowContextLoader();
        private static DataSourceSelectAutoNumberLoader _dataSourceSelectAutoNumberLoader = new DataSourceSelectAutoNumberLoader();
        private static LookupListLoader _lookupListLoader = new LookupListLoader();

        public ViewResult CreateFromXml(XElement viewResultXml)
        {
            var viewResult = new ViewResult();

            // A missing value reads as null; CreateXml writes DomainKey only when it is non-empty,
            // so an empty key comes back as null.
            viewResult.DomainKey = viewResultXml.GetString(ViewResultXml.DomainKey, null);

            String xmlValue = viewResultXml.GetString(ViewResultXml.DomainProfileKey, null);

            // The profile key is parsed from its string form only when present, matching
            // CreateXml, which writes it through ToString.
            if (xmlValue != null)
            {
                viewResult.DomainProfileKey = new alnevan.galnelio.domain.DomainProfileKey(xmlValue);
            }

            viewResult.DomainCode = viewResultXml.GetString(ViewResultXml.DomainCode, null);
            viewResult.PartitionId = viewResultXml.GetString(ViewResultXml.PartitionId, null);

            XElement viewXml = viewResultXml.Element(ViewResultXml.View);

            if (viewXml != null)
            {
                // A new ViewLoader is built for this call, while CreateXml uses the shared one.
                var view = (new ViewLoader()).CreateFromXml(viewXml);
                viewResult.View = view;
            }

            var dataSourcesXml = viewResultXml.Element(ViewResultXml.DataSources);
            if (dataSourcesXml != null)
            {
                // Each DataSource child is appended, in document order, to the collection the new
                // ViewResult already holds.
                foreach (var dsXml in dataSourcesXml.Elements(ViewResultXml.DataSource))
                {
                    DataSource ds = _dataSourceLoader.CreateFromXml(dsXml);
                    viewResult.DataSources.Add(ds);
                }
            }

            var compiledScriptsXml = viewResultXml.Element(ViewResultXml.CompiledScripts);
            if (compiledScriptsXml != null)
            {
                foreach (var csXml in compiledScriptsXml.Elements(ViewResultXml.CompiledScript))
                {
                    alnevan.galnelio.script.CompiledScript cs = _compiledScriptLoader.CreateFromXml(csXml);
                    viewResult.CompiledScripts.Add(cs);
                }
            }

            // The entity sits inside a SourceEntity wrapper, the same nesting CreateXml produces;
            // both elements must exist for SourceEntity to be set.
            var sourceEntityXml = viewResultXml.Element(ViewResultXml.SourceEntity);
            if (sourceEntityXml != null)
            {
                var entityXml = sourceEntityXml.Element(ViewResultXml.Entity);
                if (entityXml != null)
                {
                    viewResult.SourceEntity = _entityLoader.CreateFromXml(entityXml);
                }
            }

            var blockScriptsXml = viewResultXml.Element(ViewResultXml.BlockScripts);
            if (blockScriptsXml != null)
            {
                // The loader's result is materialized with ToList and replaces whatever list the
                // ViewResult held.
                viewResult.BlockScripts = _blockScriptLoader.CreateListFromXml(blockScriptsXml).ToList();
            }

            var workflowContextXml = viewResultXml.Element(ViewResultXml.WorkflowContext);
            if (workflowContextXml != null)
            {
                viewResult.WorkflowContext = _workflowContextLoader.CreateFromXml(workflowContextXml);
            }

            var dataSourceAutoNumbersXml = viewResultXml.Element(ViewResultXml.DataSourceAutoNumbers);
            if (dataSourceAutoNumbersXml != null)
            {
                viewResult.DataSourceAutoNumbers = _dataSourceSelectAutoNumberLoader.CreateListFromXml(dataSourceAutoNumbersXml).ToList();
            }

            var keyedEntitySetsXml = viewResultXml.Element(ViewResultXml.ViewEntities);
            if (keyedEntitySetsXml != null)
            {
                // Unlike the other section loaders, this one is created per call, here and in
                // CreateXml.
                KeyedEntitySetLoader keyedEntitySetLoader = new KeyedEntitySetLoader();
                viewResult.ViewEntities = keyedEntitySetLoader.CreateListFromXml(keyedEntitySetsXml).ToList();
            }

            var projectCurrencies = viewResultXml.Element(ViewResultXml.ProjectCurrency);
            if (projectCurrencies != null)
            {
                // Project and domain currencies each sit in their own wrapper element holding a
                // CurrencyDefinition element. That element is read as a PropertyCollection and
                // wrapped in a CurrencyDefinition; CreateXml rebuilds it from the definition's
                // Properties.
                var projectCurrencyDefinitionXml = projectCurrencies.Element(ViewResultXml.CurrencyDefinition);
                if (projectCurrencyDefinitionXml != null)
                {
                    var currencyDefinition = new alnevan.galnelio.property.PropertyCollection(projectCurrencyDefinitionXml, "");
                    viewResult.ProjectCurrency = new CurrencyDefinition(currencyDefinition);
                }
            }

            var domainCurrencies = viewResultXml.Element(ViewResultXml.DomainCurrency);
            if (domainCurrencies != null)
            {
                var domainCurrencyDefinitionXml = domainCurrencies.Element(ViewResultXml.CurrencyDefinition);
                if (domainCurrencyDefinitionXml != null)
                {
                    var currencyDefinition = new alnevan.galnelio.property.PropertyCollection(domainCurrencyDefinitionXml, "");
                    viewResult.DomainCurrency = new CurrencyDefinition(currencyDefinition);
                }
            }

            var currencyDefinitionsXml = viewResultXml.Element(ViewResultXml.CurrencyDefinitions);
            if (currencyDefinitionsXml != null)
            {
                // Available currencies have no wrapper: the element itself becomes the property
                // collection behind the CurrencyDefinitionCollection.
                var currencyDefinitions = new alnevan.galnelio.currency.CurrencyDefinitionCollection(new alnevan.galnelio.property.PropertyCollection(currencyDefinitionsXml, ""));
                viewResult.AvailableCurrencies = currencyDefinitions;
            }

            viewResult.IsReadonly = XDocExtensions.GetBool(viewResultXml, ViewResultXml.IsReadonly);

            viewResult.IsTask = XDocExtensions.GetBool(viewResultXml, ViewResultXml.IsTask);

            //Hub View Result loader code   
            var hubViewResultXml = viewResultXml.Element(ViewResultXml.HubViewResult);

            // The hub section holds three strings. Step is JSON for a
            // PackedServiceCall<StepEvent>, deserialized with AsyncServiceCall.JsonSettings and
            // unpacked through a ServiceCall to fill Step and EntityDatas; malformed JSON makes
            // JsonConvert throw. ListInfo yields an AppListInfo only when non-empty. HubInfo is
            // always created, even with an empty Definition, and CreateXml depends on that.
            if (hubViewResultXml != null)
            {
                string stepEventJson = XDocExtensions.GetString(hubViewResultXml, ViewResultXml.Step);
                AppListInfo listInfo = null;

                string strListInfo = XDocExtensions.GetString(hubViewResultXml, ViewResultXml.ListInfo);
                if (!String.IsNullOrEmpty(strListInfo))
                {
                    listInfo = new AppListInfo { Definition = strListInfo };
                }

                string strHubInfo = XDocExtensions.GetString(hubViewResultXml, ViewResultXml.HubInfo);
                HubInfo hubInfo = new HubInfo { Definition = strHubInfo };

                var eventAndEntityDatas = new ServiceCall<StepEvent>((PackedServiceCall<StepEvent>)JsonConvert.DeserializeObject(stepEventJson, typeof(PackedServiceCall<StepEvent>), AsyncServiceCall.JsonSettings));

                viewResult.HubViewResult = new HubViewResult()
                {
                    Step = eventAndEntityDatas.Event,
                    EntityDatas = eventAndEntityDatas.EntityDatas,
                    ListInfo = listInfo,
                    HubInfo = hubInfo
                };
            }

            var lookupListsXml = viewResultXml.Element(ViewResultXml.LookupLists);
            if (lookupListsXml != null)
            {
                var lookupLists = _lookupListLoader.CreateListFromXml(lookupListsXml);
                // Lookup lists are appended to the existing list, not assigned.
                viewResult.LookupLists.AddRange(lookupLists);
            }

            return viewResult;
        }

        public XElement CreateXml(ViewResult viewResult)
        {
            XElement viewResultXml = new XElement(ViewResultXml.ViewResult);

            if (!String.IsNullOrEmpty(viewResult.DomainKey))
            {
                viewResultXml.SetValue(ViewResultXml.DomainKey, viewResult.DomainKey);
            }

            if (viewResult.DomainProfileKey != null)
            {
                viewResultXml.SetValue(ViewResultXml.DomainProfileKey, viewResult.DomainProfileKey.ToString());
            }

            // DomainCode is passed to SetValue even when null or empty, unlike DomainKey and
            // PartitionId.
            viewResultXml.SetValue(ViewResultXml.DomainCode, viewResult.DomainCode);

            if (!String.IsNullOrEmpty(viewResult.PartitionId))
            {
                viewResultXml.SetValue(ViewResultXml.PartitionId, viewResult.PartitionId);
            }

            // The view is written unconditionally and is the first child section added.
            viewResultXml.Add(_viewLoader.CreateXml(viewResult.View));

            // The DataSources element is added even when there are no data sources; reading it
            // back then adds nothing.
            var dataSourcesXml = new XElement(ViewResultXml.DataSources);

            foreach (DataSource ds in viewResult.DataSources)
            {
                XElement dsXml = _dataSourceLoader.CreateXml(ds);
                dataSourcesXml.Add(dsXml);
            }

            viewResultXml.Add(dataSourcesXml);

            // Compiled scripts, view entities and lookup lists are written only when non-empty,
            // and their list loaders build the container elements.
            if (viewResult.CompiledScripts != null && viewResult.CompiledScripts.Any())
            {

                XElement csXml = _compiledScriptLoader.CreateListXml(viewResult.CompiledScripts);
                viewResultXml.Add(csXml);
            }

            if (viewResult.SourceEntity != null)
            {
                XElement sourceEntityXml = new XElement(ViewResultXml.SourceEntity);
                sourceEntityXml.Add(_entityLoader.CreateXml(viewResult.SourceEntity));
                viewResultXml.Add(sourceEntityXml);
            }

            if (viewResult.BlockScripts != null && viewResult.BlockScripts.Count > 0)
            {
                XElement blockScriptsXml = _blockScriptLoader.CreateListXml(viewResult.BlockScripts, ViewResultXml.BlockScripts);

                viewResultXml.Add(blockScriptsXml);
            }

            if (viewResult.WorkflowContext != null)
            {
                viewResultXml.Add(_workflowContextLoader.CreateXml(viewResult.WorkflowContext));
            }

            // Auto-numbers are written whenever the list is non-null, so an empty list still
            // produces its container element.
            if (viewResult.DataSourceAutoNumbers != null)
            {
                viewResultXml.Add(_dataSourceSelectAutoNumberLoader.CreateListXml(viewResult.DataSourceAutoNumbers, ViewResultXml.DataSourceAutoNumbers));
            }

            if (viewResult.ViewEntities != null && viewResult.ViewEntities.Any())
            {
                var keyedEntitySetLoader = new KeyedEntitySetLoader();
                viewResultXml.Add(keyedEntitySetLoader.CreateListXml(viewResult.ViewEntities));
            }

            if (viewResult.ProjectCurrency != null)
            {
                XElement projectCurrenciesXml = new XElement(ViewResultXml.ProjectCurrency);
                XElement currencyDefinitionXml = viewResult.ProjectCurrency.Properties.CreateXml();
                projectCurrenciesXml.Add(currencyDefinitionXml);
                viewResultXml.Add(projectCurrenciesXml);
            }

            if (viewResult.DomainCurrency != null)
            {
                XElement domainCurrenciesXml = new XElement(ViewResultXml.DomainCurrency);
                XElement currencyDefinitionXml = viewResult.DomainCurrency.Properties.CreateXml();
                domainCurrenciesXml.Add(currencyDefinitionXml);
                viewResultXml.Add(domainCurrenciesXml);
            }

            if (viewResult.AvailableCurrencies != null)
            {
                XElement currencyDefinitionsXml = viewResult.AvailableCurrencies.Properties.CreateXml();
                viewResultXml.Add(currencyDefinitionsXml);
            }

            // false is passed as the default for both flags.
            viewResultXml.SetValue(ViewResultXml.IsReadonly, viewResult.IsReadonly, false);
            viewResultXml.SetValue(ViewResultXml.IsTask, viewResult.IsTask, false);

            //Hub View Result creator code
            if (viewResult.HubViewResult != null)
            {
                // Step and EntityDatas are repacked into the same PackedServiceCall form, with the
                // same JsonSettings, that CreateFromXml deserializes.
                ServiceCall<StepEvent> retval = new ServiceCall<StepEvent>();
                retval.Event = viewResult.HubViewResult.Step;
                retval.EntityDatas = viewResult.HubViewResult.EntityDatas;
                XElement hubViewResultXml = new XElement(ViewResultXml.HubViewResult);

                string stepEventJson = JsonConvert.SerializeObject(new PackedServiceCall<StepEvent>(retval), AsyncServiceCall.JsonSettings);

                hubViewResultXml.SetValue(ViewResultXml.Step, stepEventJson, null);
                // HubInfo is dereferenced without a null check, so any HubViewResult written here
                // must carry one, as CreateFromXml always provides.
                hubViewResultXml.SetValue(ViewResultXml.HubInfo, viewResult.HubViewResult.HubInfo.Definition, null);

                // ListInfo is optional, matching the reader's check for an empty string.
                if (viewResult.HubViewResult.ListInfo != null)
                {
                    hubViewResultXml.SetValue(ViewResultXml.ListInfo, viewResult.HubViewResult.ListInfo.Definition, null);
                }

                viewResultXml.Add(hubViewResultXml);
            }

            if (viewResult.LookupLists != null && viewResult.LookupLists.Any())
            {
                var lookupListsXml = _lookupListLoader.CreateListXml(viewResult.LookupLists);
                viewResultXml.Add(lookupListsXml);
            }

            return viewResultXml;
        }
	}
}
