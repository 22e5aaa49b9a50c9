/*
 * Holds a report definition as a set of settable properties, marked with ReportLoader as its
 * loader. Both constructors create Key, SourceKey, DesignerData, DataSources and ReportImages.
 * AvailabilityGroups, Permission, Parameters, ReportSettings, ReportFile and Wizard stay null on a
 * new report, and in a copy whose source has them null. The copy constructor builds each nested
 * object it copies through that type's own copy constructor. Strings, flags and the remaining
 * properties are assigned directly.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.report.loader;

namespace alnevan.galnelio.report
{
    /// <summary>
    /// A report definition: who may see and edit it, how it is designed (designer, wizard or
    /// report file), its parameters, data sources and images.
    /// </summary>
    [Loader(typeof(ReportLoader))]
    public class Report : AppResourceBase
    {
        /// <summary>
        /// Creates the two keys, the designer data and the two lists; every other reference
        /// property, such as Permission or Parameters, starts as null.
        /// </summary>
        public Report()
        {
            Key = new EntityKey();
            SourceKey = new EntityKey();
            DesignerData = new ReportDesignerData();
            DataSources = new List<DataSource>();
            ReportImages = new List<ReportImage>();
        }

        /// <summary>
        /// Deep copy. Without copyKeys, or when the source has none, the copy gets fresh keys.
        /// </summary>
        public Report(Report report, bool copyKeys)
            : base(report)
        {
            // For example, copyKeys true with a source Key set copies that key through EntityKey's
            // copy constructor, while copyKeys false or a null source Key gives a new EntityKey,
            // so Key and SourceKey are non-null in the copy either way.
            Key = copyKeys && report.Key != null ? new EntityKey(report.Key) : new EntityKey();
            SourceKey = copyKeys && report.SourceKey != null ? new EntityKey(report.SourceKey) : new EntityKey();
            Label = report.Label;
            Description = report.Description;
            AppName = report.AppName;
            Author = report.Author;
            SourceReportName = report.SourceReportName;
            PartitionName = report.PartitionName;
            HubDef = report.HubDef;
            CreatedDateTime = report.CreatedDateTime;
            LastModifiedDateTime = report.LastModifiedDateTime;
            Editor = report.Editor;
            Type = report.Type;
            Scope = report.Scope;
            Availability = report.Availability;
            CanUserEdit = report.CanUserEdit;
            CanUserDelete = report.CanUserDelete;
            IsAuthor = report.IsAuthor;
            DateFormatShort = report.DateFormatShort;
            DateFormatLong = report.DateFormatLong;
            TimeFormatShort = report.TimeFormatShort;
            TimeFormatLong = report.TimeFormatLong;
            DataSourceSchema = report.DataSourceSchema;
            if (report.AvailabilityGroups != null)
            {
                // A new list holding the same Entity objects: adding or removing groups on the
                // copy leaves the source list alone, but the entities themselves are shared.
                AvailabilityGroups = new List<Entity>(report.AvailabilityGroups);
            }
            if (report.Permission != null)
            {
                Permission = new Permission(report.Permission);
            }
            if (report.Parameters != null)
            {
                // Parameters is created only when the source has one, so a null list on the source
                // stays null here rather than becoming empty.
                Parameters = new List<ReportParameter>();
                foreach (ReportParameter parameter in report.Parameters)
                {
                    Parameters.Add(new ReportParameter(parameter));
                }
            }
            if (report.ReportSettings != null)
            {
                // CurrencyFormat, StandardHeader and StandardFooter are the values carried into
                // the new ReportSettings.
                ReportSettings = new ReportSettings
                {
                    CurrencyFormat = report.ReportSettings.CurrencyFormat,
                    StandardHeader = report.ReportSettings.StandardHeader,
                    StandardFooter = report.ReportSettings.StandardFooter
                };
            }
            if (report.ReportFile != null)
            {
                // copyKeys is handed on to FileItem's copy constructor together with the source
                // file.
                ReportFile = new FileItem(report.ReportFile, copyKeys);
            }
            if (report.Wizard != null)
            {
                Wizard = new ReportWizard(report.Wizard);
            }
            // Unlike ReportSettings or Wizard, DesignerData falls back to a new empty instance
            // when the source has none.
            DesignerData = report.DesignerData != null ? new ReportDesignerData(report.DesignerData) : new ReportDesignerData();
            // DataSources and ReportImages are always new lists, empty when the source list is
            // null, and each entry is copied through its own copy constructor.
            DataSources = new List<DataSource>();
            if (report.DataSources != null)
            {
                foreach (DataSource dataSource in report.DataSources)
                {
                    DataSources.Add(new DataSource(dataSource));
                }
            }
            ReportImages = new List<ReportImage>();
            if (report.ReportImages != null)
            {
                foreach (ReportImage reportImage in report.ReportImages)
                {
                    ReportImages.Add(new ReportImage(reportImage));
                }
            }
        }

        public EntityKey Key { get; set; }
        public EntityKey SourceKey { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public string AppName { get; set; }
        public string Author { get; set; }
        public string SourceReportName { get; set; }
        public string PartitionName { get; set; }
        public string HubDef { get; set; }
        /// <summary>
        /// CreatedDateTime and LastModifiedDateTime are kept as strings and copied as given, with
        /// no parsing.
        /// </summary>
        public string CreatedDateTime { get; set; }
        public string LastModifiedDateTime { get; set; }
        public ReportEditor Editor { get; set; }
        public ReportTypeEnum Type { get; set; }
        public ReportScope Scope { get; set; }
        public ReportAvailability Availability { get; set; }
        public List<Entity> AvailabilityGroups { get; set; }
        public bool CanUserEdit { get; set; }
        public bool CanUserDelete { get; set; }
        public bool IsAuthor { get; set; }
        public string DateFormatShort { get; set; }
        public string DateFormatLong { get; set; }
        public string TimeFormatShort { get; set; }
        public string TimeFormatLong { get; set; }
        public Permission Permission { get; set; }
        public List<ReportParameter> Parameters { get; set; }
        public string DataSourceSchema { get; set; }
        public ReportSettings ReportSettings { get; set; }
        public FileItem ReportFile { get; set; }
        public ReportWizard Wizard { get; set; }
        public ReportDesignerData DesignerData { get; set; }
        public List<DataSource> DataSources { get; set; }
        public List<ReportImage> ReportImages { get; set; }
    }
}
