// Stand-in for the platform's server: one HTTP request as the stand-in received it.
using System.Collections.Generic;

namespace alnevan.platformserver
{
    public class RecordedRequest
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
        public string Body { get; set; }
        /// <summary>Command names of the Executes in the request's RequestXml, in order.</summary>
        public List<string> Commands { get; } = new List<string>();
        /// <summary>Data source names of the Saves and Gets in the request's RequestXml.</summary>
        public List<string> DataSources { get; } = new List<string>();
    }
}
