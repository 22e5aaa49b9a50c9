/*
 * Converts Report objects to and from XML, and builds them from entity attribute records. Reading
 * runs createFromXml, which does the base mapping and then calls SetReportFromXml. That method
 * hands each nested part (wizard, permission, parameters, data sources, images, settings, file) to
 * its own loader. createXml mirrors this: it writes the base fields, then the scalar fields, then
 * one child element for each part that is present. A single static EntityLoader, built once
 * without a session, serves every instance for availability groups. The other child loaders are
 * created per call, some with this loader's Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.xml;
using Entity = alnevan.galnelio.entity.Entity;

namespace alnevan.galnelio.report.loader
{
    public class ReportLoader : AppResourceLoaderBase<Report>
    {
        /// <summary>
        /// Created once in the static constructor with a null session and shared by every
        /// ReportLoader, so availability-group mapping does not use the session a ReportLoader was
        /// given.
        /// </summary>
        private static EntityLoader _entityLoader;

        static ReportLoader()
        {
            _entityLoader = new EntityLoader(null);
        }

        public ReportLoader()
            : this(null)
        { }

        public ReportLoader(SessionInstance session)
            : base("Report", "Reports", session)
        { }

        /// <summary>
        /// Builds a report from an entity's Report.* attributes rather than from XML. Text
        /// attributes are read with as string, so a missing or non-string value becomes null. The
        /// enum attributes fall back to Default, DomainAndPartititon and Everyone. The two edit and
        /// delete flags are unboxed with direct bool casts, so those attributes must hold bool
        /// values or the cast throws.
        /// </summary>
        public Report CreateFromEntity(Entity entity)
        {
            Report report = new Report
            {
                Key = new EntityKey { Id = entity.Key.Id, PartitionId = entity.Key.PartitionId },
                Name = entity.GetAttributeValue("Report.Name") as string,
                Description = entity.GetAttributeValue("Report.Description") as string,
                AppName = entity.GetAttributeValue("Report.AppName") as string,
                Author = entity.GetAttributeValue("Report.Author") as string,
                Editor = EnumHelper<ReportEditor>.Parse(entity.GetAttributeValue("Report.Editor") as string, ReportEditor.Default),
                Scope = EnumHelper<ReportScope>.Parse(entity.GetAttributeValue("Report.Scope") as string, ReportScope.DomainAndPartititon),
                Availability = EnumHelper<ReportAvailability>.Parse(entity.GetAttributeValue("Report.Availability") as string, ReportAvailability.Everyone),
                CreatedDateTime = entity.GetAttributeValue("Report.CreatedDateTime") as string,
                LastModifiedDateTime = entity.GetAttributeValue("Report.LastModifiedDateTime") as string,
                CanUserEdit = (bool)entity.GetAttributeValue("Report.UserCanEdit"),
                CanUserDelete = (bool)entity.GetAttributeValue("Report.UserCanDelete"),
                HubDef = entity.GetValueText("HubDef"),
            };
            // AvailabilityGroups is replaced only when the entity returns a list, so a null result
            // leaves whatever the new Report already holds.
            List<Entity> availGroups = entity.GetValueEntityMultiple("Report.AvailabilityGroups");
            if (availGroups != null)
            {
                report.AvailabilityGroups = availGroups;
            }
            return report;
        }

        /// <summary>
        /// Fills an existing report from a Report element; createFromXml calls it after the base
        /// mapping. Scalar fields, Wizard and Parameters are assigned outright. DataSources and
        /// ReportImages are appended to, so those lists must already exist, and calling this twice
        /// on the same report duplicates their entries.
        /// </summary>
        public void SetReportFromXml(Report report, XElement reportElement)
        {
            XElement designerElement = reportElement.Element("Designer");
            if (designerElement != null)
            {
                // DesignerData is dereferenced without a check, so the report must already hold
                // one; the serializer element is kept whole as XmlData.
                report.DesignerData.Ref = designerElement.GetString("Ref");
                XElement stiSerializerElement = designerElement.Element("StiSerializer");
                if (stiSerializerElement != null)
                {
                    report.DesignerData.Xml = new XmlData(stiSerializerElement);
                }
            }
            // Wizard is assigned on every call, and the Wizard element, which may be null, is
            // passed straight to the wizard loader.
            report.Wizard = new ReportWizardLoader().CreateFromXml(reportElement.Element("Wizard"));
            report.Name = reportElement.GetString("Name");
            report.SourceReportName = reportElement.GetString("SourceReportName");
            report.Label = reportElement.GetString("Label");
            report.Editor = EnumHelper<ReportEditor>.Parse(reportElement.GetString("Editor"), ReportEditor.Default);
            report.Type = EnumHelper<ReportTypeEnum>.Parse(reportElement.GetString("Type"), ReportTypeEnum.Report);
            report.Scope =
                EnumHelper<ReportScope>.Parse(reportElement.GetString("Scope"),
                                              ReportScope.DomainAndPartititon);
            report.Availability =
                EnumHelper<ReportAvailability>.Parse(reportElement.GetString("Availability"),
                                                     ReportAvailability.Everyone);
            report.Description = reportElement.GetString("Description");
            report.AppName = reportElement.GetString("AppName");
            // PartitionId falls back to 0 when absent, while Id has no fallback; the source key is
            // built from SourceId alone and gets no PartitionId from the XML.
            report.Key = new EntityKey
                             {
                                 Id = reportElement.GetLong("Id"),
                                 PartitionId = reportElement.GetLong("PartitionId", 0)
                             };
            report.SourceKey = new EntityKey
                                   {
                                       Id = reportElement.GetLong("SourceId")
                                   };
            report.Author = reportElement.GetString("Author");
            report.CreatedDateTime = reportElement.GetString("CreatedDateTime");
            report.LastModifiedDateTime = reportElement.GetString("LastModifiedDateTime");
            report.IsAuthor = reportElement.GetBool("IsAuthor", false);
            report.PartitionName = reportElement.GetString("PartitionName");
            report.DateFormatShort = reportElement.GetString("DateFormatShort");
            report.DateFormatLong = reportElement.GetString("DateFormatLong");
            report.TimeFormatShort = reportElement.GetString("TimeFormatShort");
            report.TimeFormatLong = reportElement.GetString("TimeFormatLong");
            report.HubDef = reportElement.GetString("HubDef");            
            // Availability groups go through the shared static entity loader; a missing element
            // keeps the existing list.
            XElement agRoot = reportElement.Element("AvailabilityGroups");
            if (agRoot != null)
            {
                report.AvailabilityGroups = _entityLoader.CreateListFromXml(agRoot).ToList();
            }
            XElement permissionElement = reportElement.Element("Permission");
            if (permissionElement != null)
            {
                PermissionLoader permissionLoader = new PermissionLoader();
                // Permission keeps its previous value when the element is absent.
                report.Permission = permissionLoader.CreateFromXml(permissionElement);
            }
            if (reportElement.Element("Parameters") != null)
            {
                report.Parameters =
                    new ReportParameterLoader(Session).CreateListFromXml(reportElement.Element("Parameters")).ToList();
            }
            if (reportElement.Element("DataSourceSchema") != null)
            {
                // The schema is stored as the element's inner content; createXml turns it back
                // into XML through XmlDecodeFull and XElement.Parse.
                report.DataSourceSchema = reportElement.Element("DataSourceSchema").GetInnerContent();
            }
            XElement dataSourcesRoot = reportElement.Element("DataSources");
            if (dataSourcesRoot != null)
            {
                // One loader serves every child; only children named DataSource are read, and
                // other elements under the root are skipped.
                DataSourceLoader dsLoader = new DataSourceLoader(Session);
                foreach (XElement dsRoot in dataSourcesRoot.Elements("DataSource"))
                {
                    report.DataSources.Add(dsLoader.CreateFromXml(dsRoot));
                }
            }
            XElement imagesRoot = reportElement.Element("ReportImages");
            if (imagesRoot != null)
            {
                ReportImageLoader imageLoader = new ReportImageLoader(Session);
                foreach (XElement imageElement in imagesRoot.Elements("ReportImage"))
                {
                    // Each image goes through ReportImageLoader, whose Type rule decides whether
                    // it keeps a SelectPath or decoded bytes.
                    report.ReportImages.Add(imageLoader.CreateFromXml(imageElement));
                }
            }
            XElement reportSettingsRoot = reportElement.Element("ReportSettings");
            if (reportSettingsRoot != null)
            {
                ReportSettingsLoader rsLoader = new ReportSettingsLoader();
                report.ReportSettings = rsLoader.CreateFromXml(reportSettingsRoot);
            }
            XElement reportFileRoot = reportElement.Element("ReportFile");
            if (reportFileRoot != null)
            {
                FileItemLoader fiLoader = new FileItemLoader();
                // The file item is read from the File child inside the ReportFile wrapper, which
                // is the wrapper createXml builds around it.
                report.ReportFile = fiLoader.CreateFromXml(reportFileRoot.Element("File"));
            }
        }

        /// <summary>
        /// Base fields are read first, so SetReportFromXml wins for any property both of them set.
        /// </summary>
        protected override void createFromXml(XElement reportXml, Report report)
        {
            base.createFromXml(reportXml, report);
            SetReportFromXml(report, reportXml);
        }

        /// <summary>
        /// Writes the base fields first, then the key and scalar fields, then child elements in a
        /// fixed order. A part that is null, or for data sources and images an empty list, gets no
        /// element, so reading it back leaves that property as the target report already had it.
        /// </summary>
        protected override void createXml(Report report, XElement reportXml)
        {
            base.createXml(report, reportXml);
            reportXml.SetValue("Id", report.Key.Id);
            reportXml.SetValue("PartitionId", report.Key.PartitionId);
            reportXml.SetValue("PartitionName", report.PartitionName);
            reportXml.SetValue("IsAuthor", report.IsAuthor);
            // SourceKey is never null here: a new Report starts with an empty one.
            reportXml.SetValue("SourceId", report.SourceKey.Id);
            reportXml.SetValue("Label", report.Label);
            reportXml.SetValue("AppName", report.AppName);
            reportXml.SetValue("SourceReportName", report.SourceReportName);
            reportXml.SetValue("Description", report.Description);
            reportXml.SetValue("Editor", report.Editor);
            // Type, Scope and Availability are stored as enum name text, the form their read side
            // parses back with a fallback.
            reportXml.SetValue("Type", report.Type.ToString());            
            reportXml.SetValue("Scope", report.Scope.ToString());
            reportXml.SetValue("Availability", report.Availability.ToString());
            reportXml.SetValue("Permission", report.Permission);
            reportXml.SetValue("Author", report.Author);
            reportXml.SetValue("CreatedDateTime", report.CreatedDateTime);
            reportXml.SetValue("LastModifiedDateTime", report.LastModifiedDateTime);
            reportXml.SetValue("DateFormatShort", report.DateFormatShort);
            reportXml.SetValue("DateFormatLong", report.DateFormatLong);
            reportXml.SetValue("TimeFormatShort", report.TimeFormatShort);
            reportXml.SetValue("TimeFormatLong", report.TimeFormatLong);
            reportXml.SetValue("HubDef", report.HubDef);
            
            if (report.AvailabilityGroups != null)
            {
                XElement agRoot = _entityLoader.CreateListXml(report.AvailabilityGroups, "AvailabilityGroups");
                reportXml.Add(agRoot);
            }

            // The permission is written as a nested element through PermissionLoader, the same
            // loader SetReportFromXml reads it back with.
            if (report.Permission != null)
            {
                PermissionLoader permissionLoader = new PermissionLoader();
                reportXml.Add(permissionLoader.CreateXml(report.Permission, "Permission"));
            }

            if (report.DesignerData != null)
            {
                XElement designerElement = new XElement("Designer");
                designerElement.SetValue("Ref", report.DesignerData.Ref);
                // The serializer XML is written only when it has content, so an empty XmlData
                // gives a Designer element holding just Ref.
                if (report.DesignerData.Xml != null && !string.IsNullOrEmpty(report.DesignerData.Xml.Value))
                {
                    designerElement.Add(report.DesignerData.Xml.ToXml());
                }
                reportXml.Add(designerElement);
            }
            if (report.Wizard != null)
            {
                reportXml.Add(new ReportWizardLoader().CreateXml(report.Wizard));
            }
            if (report.Parameters != null)
            {
                reportXml.Add(new ReportParameterLoader(Session).CreateListXml(report.Parameters));
            }
            if (report.DataSourceSchema != null)
            {
                // The stored schema is fully decoded and then parsed, so it must decode to
                // well-formed XML or XElement.Parse throws; the parsed root becomes the only child
                // of DataSourceSchema.
                reportXml.Add(new XElement("DataSourceSchema", XElement.Parse(XmlDecodeFull(report.DataSourceSchema))));
            }
            // Data sources and images are written only when the list has items, matching the read
            // side, which appends whatever children these roots contain.
            if (report.DataSources != null && report.DataSources.Count > 0)
            {
                DataSourceLoader dsLoader = new DataSourceLoader(Session);
                XElement dataSourcesRoot = new XElement("DataSources");
                foreach (var dataSource in report.DataSources)
                {
                    dataSourcesRoot.Add(dsLoader.CreateXml(dataSource));
                }
                reportXml.Add(dataSourcesRoot);
            }
            if (report.ReportImages != null && report.ReportImages.Count > 0)
            {
                ReportImageLoader imageLoader = new ReportImageLoader(Session);
                XElement imagesRoot = new XElement("ReportImages");
                foreach (ReportImage reportImage in report.ReportImages)
                {
                    imagesRoot.Add(imageLoader.CreateXml(reportImage));
                }
                reportXml.Add(imagesRoot);
            }
            if (report.ReportSettings != null)
            {
                ReportSettingsLoader rsLoader = new ReportSettingsLoader();
                reportXml.Add(rsLoader.CreateXml(report.ReportSettings));
            }
            if (report.ReportFile != null)
            {
                FileItemLoader fiLoader = new FileItemLoader();
                XElement reportFileRoot = new XElement("ReportFile");
                reportFileRoot.Add(fiLoader.CreateXml(report.ReportFile));
                reportXml.Add(reportFileRoot);
            }
        }

        /// <summary>
        /// Decodes XML entities again and again until no &amp;amp; is left, then once more, to undo
        /// layered encoding. The source must not be null, since Contains is called on it. Example,
        /// if each StringHelper.XmlDecode pass turns &amp;amp; into &amp; and &amp;lt; into &lt;:
        /// the input &amp;amp;amp;lt; becomes &amp;amp;lt;, then &amp;lt;, the loop stops, and the
        /// final pass yields &lt;.
        /// </summary>
        public static string XmlDecodeFull(string source)
        {
            string s = source;
            while (s.Contains("&amp;"))  // Not really efficient
            {
                s = StringHelper.XmlDecode(s);
            }

            // This last pass is what decodes text that never contained &amp;; without it, a singly
            // encoded &lt; would come back unchanged.
            return StringHelper.XmlDecode(s);
        }
    }
}
