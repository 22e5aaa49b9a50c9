/*
 * Hub event asking for domain data. It carries a log name, log data and an optional start and end
 * time in its property collection. Getters and setters share the keys in Names, setters return the
 * event so calls chain, and the log name also serves as the event label.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class GetDomainDataEvent : HubEvent<GetDomainDataEvent>
    {

        public override string EventName
        {
            get { return "GetDomainData"; }
        }

        public string LogName()
        {
            return Properties.String(Names.LogName);
        }

        public GetDomainDataEvent LogName(string logName)
        {
            Properties.String(Names.LogName, logName);
            return this;
        }

        public string LogData()
        {
            return Properties.String(Names.LogData);
        }

        public GetDomainDataEvent LogData(string logData)
        {
            Properties.String(Names.LogData, logData);
            return this;
        }

        HubInfo _hubInfo;

        /// <summary>
        /// A null start is handed to the collection unchanged; StartOrDefault takes the caller's
        /// fallback on the way back out.
        /// </summary>
        public GetDomainDataEvent Start(DateTime? start)
        {
            Properties.Date(Names.Start, start);
            return this;
        }

        /// <summary>
        /// The caller supplies the fallback on each read, so the event itself fixes no default.
        /// </summary>
        public DateTime? StartOrDefault(DateTime? startDefault)
        {
            return Properties.DateTimeOrDefault(Names.Start, startDefault);
        }

        public GetDomainDataEvent End(DateTime? end)
        {
            Properties.Date(Names.End, end);
            return this;
        }

        public DateTime? EndOrDefault(DateTime? endDefault)
        {
            return Properties.DateTimeOrDefault(Names.End, endDefault);
        }
            
        /// <summary>
        /// There is no HubPath overload here; set the path afterwards through HubPath.
        /// </summary>
        public GetDomainDataEvent()
            : base(Names.GetDomainData)
        { }

        public GetDomainDataEvent(PropertyCollection properties)
            : base(properties)
        { }

        public override string GetEventLabel()
        {
            return LogName();
        }

        private static class Names
        {
            public const string GetDomainData = "GetDomainData";
            public const string LogName = "LogName";
            public const string LogData = "LogData";
            public const string Start = "Start";
            public const string End = "End";
        }
    }
}
