/*
 * Collects execute, save and get sub-requests and turns them into one request message. ToXml
 * writes each non-empty list as its own wrapper element in the fixed order Executes, Saves, Gets,
 * serializing every item against Settings.Session. It appends host service log properties when any
 * are collected and hands the text to ServiceHelper.WrapRequest. Setting Xml short-circuits all of
 * this, and that text is sent as is. Label names the request after the first item of the first
 * non-empty list.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hostservicelog;
using alnevan.galnelio.service.@get;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.save;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.service
{
    public class ApiServiceRequest : ServiceRequest
    {
        public List<ExecuteRequest> Executes { get; protected set; }

        public List<SaveRequest> Saves { get; protected set; }

        public List<GetRequest> Gets { get; protected set; }

        public string Xml { get; set;}

        /// <summary>
        /// Only one list decides the label, checked in the order Executes, Saves, Gets, so a
        /// request with two executes and a get is labeled by its first execute. Example: a lone
        /// save with an empty DataSource gives "Save - Entity", and a lone get with an empty source
        /// name gives "Get - Dynamic".
        /// </summary>
        public override string Label
        {
            get
            {
                if (Executes != null && Executes.Any())
                {
                    var request = Executes.First();
                    return string.Format("Execute - {0}", request.CommandName);
                }
                if (Saves != null && Saves.Any())
                {
                    var request = Saves.First();
                    return string.Format("Save - {0}", string.IsNullOrEmpty(request.DataSource) ? "Entity" : request.DataSource);
                }
                if (Gets != null && Gets.Any())
                {
                    var request = Gets.First();
                    return string.Format("Get - {0}", string.IsNullOrEmpty(request.DataSource.Name) ? "Dynamic" : request.DataSource.Name);
                }

                return "Unknown";
            }
        }

        public ApiServiceRequest():this(null)
        {
        }

        /// <summary>
        /// All three lists start empty here, so ToXml and the Add methods can use them directly
        /// after construction.
        /// </summary>
        public ApiServiceRequest(ServiceSettings settings) : base(settings)
        {
            Executes = new List<ExecuteRequest>();
            Saves = new List<SaveRequest>();
            Gets = new List<GetRequest>();
        }

        public void AddExecute(ExecuteRequest execute)
        {
            Executes.Add(execute);
        }

        /// <summary>
        /// Adds to Saves, since there is no separate create list.
        /// </summary>
        public void AddCreate(SaveRequest save)
        {
            Saves.Add(save);
        }

        public void AddGet(GetRequest @get)
        {
            Gets.Add(@get);
        }

        public override string GetPayload(bool allowPackingAndCompressing)
        {
            return ToXml(allowPackingAndCompressing);
        }

        /// <summary>
        /// Produce the request message passing the packingAndCompressingAllowed to WrapRequest.
        /// </summary>
        public string ToXml(bool packingAndCompressingAllowed = true)
        {
            // A preset Xml wins over the lists and also ignores packingAndCompressingAllowed,
            // because the wrap step at the end is skipped.
            if (!string.IsNullOrEmpty(Xml))
            {
                return Xml;
            }

            var strbuilder = new StringBuilder();
            if (Executes.Count > 0)
            {
                strbuilder.Append("<Executes>");
                foreach (var request in Executes)
                {
                    strbuilder.Append(request.ToXml(Settings.Session));
                }
                strbuilder.Append("</Executes>");
            }

            if (Saves.Count > 0)
            {
                strbuilder.Append("<Saves>");
                foreach (var request in Saves)
                {
                    strbuilder.Append(request.ToXml(Settings.Session));
                }
                strbuilder.Append("</Saves>");
            }

            if (Gets.Count > 0)
            {
                strbuilder.Append("<Gets>");
                foreach (var request in Gets)
                {
                    strbuilder.Append(request.ToXml(Settings.Session));
                }
                strbuilder.Append("</Gets>");
            }

            // Log properties go after the Gets section, inside the same body that gets wrapped,
            // and only when Collect reports true.
            HostServiceLogs serviceLogs=null;
            if (HostServiceLogs.Collect(out serviceLogs))
            {
                XElement xml = serviceLogs.Properties.CreateXml();
                strbuilder.Append(xml.ToString());
            }

            return ServiceHelper.WrapRequest(strbuilder.ToString(), packingAndCompressingAllowed, this.ActivityId.ToString());
        }
    }
}
