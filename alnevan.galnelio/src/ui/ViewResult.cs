using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.currency;
using alnevan.galnelio.data;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.script;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// What the server answers for a view request: the view itself, its data sources and
    /// compiled scripts, the source entity, the workflow context and the currencies in use.
    /// </summary>
    public class ViewResult
    {
        /// <summary>
        /// DataSources, CompiledScripts and LookupLists start out empty rather than null, since
        /// the loader adds to them.
        /// </summary>
        public ViewResult()
        {
            DataSources = new List<DataSource>();
            CompiledScripts = new List<CompiledScript>();
            LookupLists = new List<LookupList>();
        }

        public string DomainKey { get; set; }

        public string DomainCode { get; set; }

        public string PartitionId { get; set; }

        public DomainProfileKey DomainProfileKey { get; set; }

        public View View { get; set; }

        public Entity SourceEntity { get; set; }

        public WorkflowContext WorkflowContext { get; set; }

        public HubViewResult HubViewResult { get; set; }

        public CurrencyDefinition ProjectCurrency { get; set; }

        public CurrencyDefinition DomainCurrency { get; set; }

        public CurrencyDefinitionCollection AvailableCurrencies { get; set; }

        public bool IsReadonly { get; set; }

        public bool IsTask { get; set; }

        public List<DataSource> DataSources { get; set; }

        public List<CompiledScript> CompiledScripts { get; set; }

        public List<BlockScript> BlockScripts { get; set; }

        public List<DataSourceSelectAutoNumber> DataSourceAutoNumbers { get; set; }

        public List<KeyedEntitySet> ViewEntities { get; set; }

        public List<LookupList> LookupLists { get; set; }
    }
}
