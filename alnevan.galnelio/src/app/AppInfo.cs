/*
 * Describes one app as a serializable data contract. It carries descriptive fields, versions, and
 * licensing and EULA flags, plus the roles, lists and configurations that hold its settings. Only
 * members marked as data members take part in DataContract serialization, so the hub, currency,
 * mobile and cost objects are plain properties that are left out. The constructor fills five
 * collections with empty lists. The lookup members read Roles, Lists and Configurations to work
 * out which role or configuration applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using alnevan.galnelio.configuration;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.applist;
using alnevan.galnelio.hub;
using alnevan.galnelio.culture;
using alnevan.galnelio.currency;
using alnevan.galnelio.mobile;
using alnevan.galnelio.cost;
using alnevan.galnelio.eula;
using alnevan.galnelio.license;

namespace alnevan.galnelio.app
{
    [DataContract]
    public class AppInfo
    {
        public AppInfo()
        {
            EntityDefs = new List<alnevan.galnelio.entity.EntityDef>();
            AppEntities = new List<KeyedEntitySet>();
            Roles = new List<AppRole>();
            Lists = new List<AppList>();
            Configurations = new List<AppConfiguration>();
        }

        public HubInfo Hub { get; set; }
        public CurrencyDefinition DomainCurrency { get; set; }
        public CurrencyDefinition ProjectCurrency { get; set; }
        public CurrencyDefinitionCollection AvailableCurrencies { get; set; }
        [DataMember]
        public AppScope AppScope { get; set; }
        public Mobile Mobile { get; set; }
        public CostConfiguration CostConfiguration { get; set; }

        [DataMember]
        public List<AppConfiguration> Configurations { get; set; }
        /// <summary>
        /// Returns the first configuration whose ListName is exactly String.Empty. A null ListName
        /// does not match here, unlike ConfigurableApp.GetRootConfiguration. Yields null when
        /// Configurations is null or holds no such entry.
        /// </summary>
        public AppConfiguration RootConfiguration
        {
            get
            {
                if (Configurations != null)
                {
                    return Configurations.FirstOrDefault(c => c.ListName == String.Empty);
                }
                return null;
            }
        }

        /// <summary>
        /// True when any role is named AppRole.VIEWONLYROLE ("LimitedView"). Roles must be
        /// non-null, because Any throws on a null source.
        /// </summary>
        public bool IsLimitedViewRole
        {
            get { return Roles.Any(role => role.Name == AppRole.VIEWONLYROLE); }
        }

        /// <summary>
        /// Resolves a list's configuration in three steps: by the matching list's key, then by
        /// ListName, then the root. Example: for "Orders" whose list has Key.Id 12, a configuration
        /// with Key.PartitionId 12 wins. With none, one whose ListName is "Orders" is used, and
        /// failing both, RootConfiguration, which may itself be null. Configurations must be
        /// non-null here.
        /// </summary>
        public AppConfiguration GetConfigurationForList(String listName)
        {
            AppConfiguration config = null;
            if (Lists != null)
            {
                AppList list = Lists.FirstOrDefault(l => l.Name == listName);
                if (list != null)
                {
                    config = Configurations.FirstOrDefault(c => c.Key.PartitionId == list.Key.Id);
                }
            }
            if (config == null)
            {
                config = Configurations.FirstOrDefault(c => c.ListName == listName);
            }
            return config ?? RootConfiguration;
        }

        [DataMember]
        public List<AppList> Lists { get; set; }
        [DataMember]
        public DateTime CreatedDateTime { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public Boolean IsEnabled { get; set; }
        [DataMember]
        public List<alnevan.galnelio.entity.EntityDef> EntityDefs { get; set; }
        [DataMember]
        public Boolean IsConfigurable { get; set; }
        [DataMember]
        public Boolean IsShareable { get; set; }
        [DataMember]
        public String Label { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public String WorkflowDefaultView { get; set; }
        [DataMember]
        public String Ref { get; set; }
        [DataMember]
        public List<AppRole> Roles { get; set;}
        [DataMember]
        public AppStatistic Statistic { get; set; }
        [DataMember]
        public AppUiInfo Ui { get; set; }
        [DataMember]
        public List<KeyedEntitySet> AppEntities { get; set; }
        [DataMember]
        public Int64 AppVersion { get; set; }
        [DataMember]
        public Int64 StoreVersion { get; set; }
        [DataMember]
        public String AppVersionLabel { get; set; }
        [DataMember]
        public Boolean IsExtended { get; set; }
        [DataMember]
        public String Extensions { get; set; }
        [DataMember]
        public Boolean EulaRequired { get; set; }
        [DataMember]
        public List<Eula> RequiredEulas { get; set; }
        [DataMember]
        public LicenseRequirement LicenseRequirements { get; set; }
        [DataMember]
        public Boolean DomainUserMeetsLicenseRequirements { get; set; }
    }
}
