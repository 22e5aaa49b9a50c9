/*
 * Describes a hub as a property bag: its name, entity definition, default new step, send subject,
 * app scope, domain partition and sharing, import, export, configure and report flags. It also
 * holds five lists: starts, notification entity definitions, logs, log actions and forms. Scalar
 * values live only in the PropertyCollection and are read again on each call. Each list is wrapped
 * in a typed collection over a named sub-collection. onPropertiesSet wraps the lists that arrive
 * with loaded properties, and each adder creates its sub-collection on first use. Adders return
 * this so calls can be chained while a HubInfo is built.
 */
using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.data;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.form;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class HubInfo : Propertied
    {
        private static class Names
        {
            public const string HubInfo = "HubInfo";

            public const string Starts = "Starts";

            public const string Name = "Name";

            public const string EntityDef = "EntityDef";

            public const string DefaultNewStep = "DefaultNewStep";

            public const string NotificationEntityDefs = "NotificationEntityDefs";

            public const string Logs = "Logs";

            public const string LogDef = "LogDef";

            public const string CanShare = "CanShare";

            public const string CanImport = "CanImport";

            public const string CanExport = "CanExport";

            public const string ImportExportConfiguration = "ImportExportConfiguration";

            public const string CanConfigure = "CanConfigure";

            public const string SendSubject = "SendSubject";

            public const string LogActions = "LogActions";

            public const string Forms = "Forms";

            public const string AppScope = "AppScope";

            public const string DomainPartitionId = "DomainPartitionId";

            public const string CanCreateReport = "CanCreateReport";

            public const string CanViewReports = "CanViewReports";
        }

        public HubInfo()
            : base("HubInfo")
        {
        }

        public HubInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Runs when a property set is attached. Each list present in it gets a typed wrapper, so
        /// the getters and adders below work on the loaded data. A list missing from the properties
        /// leaves its field as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var props = Properties.Properties("Starts");
            if (props != null)
            {
                _starts = new StartCollection(props);
            }

            props = Properties.Properties("NotificationEntityDefs");
            if (props != null)
            {
                _notificationEntityDefs = new NotificationEntityDefCollection(props);
            }

            props = Properties.Properties("Logs");
            if (props != null)
            {
                _logs = new LogInfoCollection(props);
            }

            props = Properties.Properties("LogActions");
            if (props != null)
            {
                _logActions = new LogActionInfoCollection(props);
            }

            props = Properties.Properties("Forms");
            if (props != null)
            {
                _forms = new FormInfoCollection(props);
            }
        }

        /// <summary>
        /// Creates the "Starts" sub-collection on first use, so a HubInfo built in code has the
        /// same layout as one loaded from properties; later calls add to that same collection.
        /// </summary>
        public HubInfo Start(Start start)
        {
            if (_starts == null)
            {
                _starts = new StartCollection(Properties.New("Starts"));
            }
            _starts.Add(start);
            return this;
        }

        /// <summary>
        /// Returns null, not an empty sequence, when no start has been loaded or added, so callers
        /// must check before enumerating.
        /// </summary>
        public IEnumerable<Start> Starts()
        {
            return _starts;
        }

        /// <summary>
        /// Unlike Starts and Logs, this falls back to an empty list, so the result can be
        /// enumerated without a null check. The local is typed as IEnumerable so that ?? can
        /// combine the collection with the list.
        /// </summary>
        public IEnumerable<NotificationEntityDef> NotificationEntityDefs()
        {
            IEnumerable<NotificationEntityDef> defs = _notificationEntityDefs;
            return defs ?? new List<NotificationEntityDef>();
        }

        public HubInfo NotificationEntityDef(NotificationEntityDef notificationEntityDef)
        {
            if (_notificationEntityDefs == null)
            {
                _notificationEntityDefs = new NotificationEntityDefCollection(Properties.New("NotificationEntityDefs"));
            }
            _notificationEntityDefs.Add(notificationEntityDef);
            return this;
        }

        /// <summary>
        /// Can return null when there are no logs, as with Starts.
        /// </summary>
        public IEnumerable<LogInfo> Logs()
        {
            return _logs;
        }

        public HubInfo Log(LogInfo logInfo)
        {
            if (_logs == null)
            {
                _logs = new LogInfoCollection(Properties.New("Logs"));
            }
            _logs.Add(logInfo);
            return this;
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public HubInfo Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Reads as AppScope.Default when unset. The enum value is fully qualified because, inside
        /// this class, the bare name AppScope in an expression resolves to the AppScope methods.
        /// </summary>
        public AppScope AppScope()
        {
            return Properties.EnumOrDefault<AppScope>("AppScope", alnevan.galnelio.app.AppScope.Default);
        }

        public HubInfo AppScope(AppScope scope)
        {
            Properties.Enum("AppScope", scope);
            return this;
        }

        /// <summary>
        /// Builds a new LogDef from the stored sub-collection on every call rather than caching
        /// one, and does so even when no LogDef has been set.
        /// </summary>
        public LogDef LogDef()
        {
            return new LogDef(Properties.Properties("LogDef"));
        }

        public HubInfo LogDef(LogDef logDef)
        {
            Properties.Properties("LogDef", logDef.Properties);
            return this;
        }

        public string EntityDef()
        {
            return Properties.String("EntityDef");
        }

        public HubInfo EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        public string DefaultNewStep()
        {
            return Properties.String("DefaultNewStep");
        }

        public HubInfo DefaultNewStep(string defaultNewStep)
        {
            Properties.String("DefaultNewStep", defaultNewStep);
            return this;
        }

        public string ImportExportConfiguration()
        {
            return Properties.String("ImportExportConfiguration");
        }

        public HubInfo ImportExportConfiguration(string name)
        {
            Properties.String("ImportExportConfiguration", name);
            return this;
        }

        /// <summary>
        /// All six permission flags read as false when unset, so only an explicit true turns one
        /// on.
        /// </summary>
        public bool CanShare()
        {
            return Properties.BoolOrDefault("CanShare", false).Value;
        }

        public HubInfo CanShare(bool canShare)
        {
            Properties.Bool("CanShare", canShare);
            return this;
        }

        public bool CanImport()
        {
            return Properties.BoolOrDefault("CanImport", false).Value;
        }

        public HubInfo CanImport(bool canImport)
        {
            Properties.Bool("CanImport", canImport);
            return this;
        }

        public bool CanExport()
        {
            return Properties.BoolOrDefault("CanExport", false).Value;
        }

        public HubInfo CanExport(bool canExport)
        {
            Properties.Bool("CanExport", canExport);
            return this;
        }

        public bool CanConfigure()
        {
            return Properties.BoolOrDefault("CanConfigure", false).Value;
        }

        public HubInfo CanConfigure(bool canConfigure)
        {
            Properties.Bool("CanConfigure", canConfigure);
            return this;
        }

        public bool CanCreateReport()
        {
            return Properties.BoolOrDefault("CanCreateReport", false).Value;
        }

        public HubInfo CanCreateReport(bool canCreateReport)
        {
            Properties.Bool("CanCreateReport", canCreateReport);
            return this;
        }

        public bool CanViewReports()
        {
            return Properties.BoolOrDefault("CanViewReports", false).Value;
        }

        public HubInfo CanViewReports(bool canViewReports)
        {
            Properties.Bool("CanViewReports", canViewReports);
            return this;
        }

        public string SendSubject()
        {
            return Properties.String("SendSubject");
        }

        public HubInfo SendSubject(string subject)
        {
            Properties.String("SendSubject", subject);
            return this;
        }

        /// <summary>
        /// Returns OrderedHelper's Empty value when no log actions exist; the local typed as
        /// IOrdered lets ?? combine the collection with that empty value.
        /// </summary>
        public IEnumerable<LogActionInfo> LogActions()
        {
            IOrdered<LogActionInfo> logActions = _logActions;
            return logActions ?? OrderedHelper<LogActionInfo>.Empty;
        }

        public HubInfo LogAction(LogActionInfo logActionInfo)
        {
            if (_logActions == null)
            {
                _logActions = new LogActionInfoCollection(Properties.New("LogActions"));
            }
            _logActions.Add(logActionInfo);
            return this;
        }

        /// <summary>
        /// Uses the same empty fallback as LogActions, but exposes the IOrdered type so callers
        /// keep ordered access.
        /// </summary>
        public IOrdered<FormInfo> Forms()
        {
            IOrdered<FormInfo> forms = _forms;
            return forms ?? OrderedHelper<FormInfo>.Empty;
        }

        public HubInfo Form(FormInfo form)
        {
            if (_forms == null)
            {
                _forms = new FormInfoCollection(Properties.New("Forms"));
            }
            _forms.Add(form);
            return this;
        }

        /// <summary>
        /// Null when no domain partition has been set.
        /// </summary>
        public long? DomainPartitionId()
        {
            return Properties.LongOrDefault("DomainPartitionId", null);
        }

        public HubInfo DomainPartitionId(long domainPartitionId)
        {
            Properties.Long("DomainPartitionId", domainPartitionId);
            return this;
        }

        /// <summary>
        /// Typed wrappers over named sub-collections. Each stays null until onPropertiesSet finds
        /// its list or an adder creates it.
        /// </summary>
        private StartCollection _starts;

        private NotificationEntityDefCollection _notificationEntityDefs;

        private LogInfoCollection _logs;

        private LogActionInfoCollection _logActions;

        private FormInfoCollection _forms;
    }
}
