/*
 * Base class for messages passed through the hub. Simple values such as the app name, partition
 * ids and event id are read from and written to the event's property collection. Hub path, host
 * service logs and context parameters are held as objects and mirrored into that collection as
 * nested property sets. An event built from a received collection gets those objects back through
 * onPropertiesSet, which keeps both forms in step. Subclasses add EventName, a label and their own
 * typed values in the same way.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.hostservicelog;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub
{
	public abstract class HubEvent : Propertied
	{
        /// <summary>
        /// Cached object views of the nested collections; each setter below updates the field and
        /// the collection together.
        /// </summary>
        protected HubPath _hubPath;
        protected HostServiceLogs _hostServiceLogs;
        protected HubContextParameters _contextParameters;

        public abstract string EventName
        {
            get;
        }

        public abstract string GetEventLabel();

        public HubPath HubPath()
        {
            return _hubPath;
        }
        
        /// <summary>
        /// Passing null clears the nested collection. The app name is derived from the path's hub
        /// definition only when no app name is set yet, so an AppName set beforehand is kept.
        /// </summary>
        public HubEvent HubPath(HubPath hubPath)
        {
            _hubPath = hubPath;
            Properties.Properties(Names.HubPath, hubPath != null ? hubPath.Properties : null);
            if (String.IsNullOrEmpty(AppName()))
            {
                if (!String.IsNullOrEmpty(hubPath?.HubDef()))
                    AppName(ObjectNameHelper.GetAppNameFromRefValue(hubPath.HubDef()));
            }
            return this;
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public HubEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        /// <summary>
        /// There is no setter here; the result is nullable so an unset partition reads as null.
        /// </summary>
        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public long? DomainPartitionId()
        {
            return Properties.LongOrDefault(Names.DomainPartitionId);
        }

        /// <summary>
        /// An instance created here on demand is only cached in the field, not added to the
        /// property collection; pass it to the setter to have it stored.
        /// </summary>
        public HubContextParameters ContextParameters()
        {
            if (_contextParameters == null)
                _contextParameters = new HubContextParameters();
            return _contextParameters;
        }

        public HubEvent ContextParameters(HubContextParameters contextParameters)
        {
            _contextParameters = contextParameters;
            Properties.Properties(Names.ContextParameters, contextParameters != null ? contextParameters.Properties : null);
            return this;
        }

        public HostServiceLogs HostServiceLogs()
        {
            return _hostServiceLogs;
        }

        /// <summary>
        /// An unset id reads as Guid.Empty.
        /// </summary>
        public Guid EventId()
        {
            return Properties.GuidOrDefault(Names.EventId, Guid.Empty).GetValueOrDefault();
        }

        public HubEvent EventId(Guid eventId)
        {
            Properties.Guid(Names.EventId, eventId);
            return this;
        }

        public HubEvent HostServiceLogs(HostServiceLogs hostServiceLogs)
        {
            _hostServiceLogs = hostServiceLogs;
            Properties.Properties(Names.HostServiceLogs, _hostServiceLogs?.Properties);
            return this;
        }

        /// <summary>
        /// Initializes a new instance of HubEvent class.
        /// </summary>
        public HubEvent(string name) : base(name)
		{ }

        /// <summary>
        /// Goes through the HubPath setter, so the app name is filled from the path when possible.
        /// </summary>
        public HubEvent(string name, HubPath hubPath)
            : base(name)
        {
            this.HubPath(hubPath);
        }


        public HubEvent(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Rebuilds only the objects whose collections are present; any missing ones keep their
        /// current field values.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection hubPathCollection = Properties.Properties(Names.HubPath);
            if (hubPathCollection != null)
                _hubPath = new HubPath(hubPathCollection);
            PropertyCollection hostServiceLogsCollection = Properties.Properties(Names.HostServiceLogs);
            if (hostServiceLogsCollection != null)
                _hostServiceLogs = new HostServiceLogs(hostServiceLogsCollection);
            PropertyCollection contextParametersCollection = Properties.Properties(Names.ContextParameters);
            if (contextParametersCollection != null)
                _contextParameters = new HubContextParameters(contextParametersCollection);
        }

        protected static class Names
        {
            public const string HubPath = "HubPath";
            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
            public const string DomainPartitionId = "DomainPartitionId";
            public const string HostServiceLogs = "HostServiceLogs";
            public const string EventId = "EventId";
            public const string ContextParameters = "ContextParameters";
        }
    }
}
