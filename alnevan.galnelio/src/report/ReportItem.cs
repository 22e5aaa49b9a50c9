using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.report.loader;

namespace alnevan.galnelio.report
{
    /// <summary>
    /// A report run on the server: the id its pages and documents are fetched by, its page count
    /// and its title.
    /// </summary>
    [Loader(typeof(ReportItemLoader))]
    public class ReportItem
    {
        public Guid Guid { get; set; }
        public int PageCount { get; set; }
        public string Title { get; set; }
    }
}
