/*
 * Holds a report name and a report object name for a portable view, with a copy constructor that
 * takes both values from another instance and throws NullReferenceException when it is given null.
 */
namespace alnevan.galnelio.portableview
{
    public class PortableViewInfo
    {
        private string _reportName;
        private string _reportObjectName;

        public PortableViewInfo()
        { }

        // Copy constructor
        public PortableViewInfo(PortableViewInfo info)
        {
            this.ReportName = info.ReportName;
            this.ReportObjectName = info.ReportObjectName;
        }

        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }

        public string ReportObjectName
        {
            get { return _reportObjectName; }
            set { _reportObjectName = value; }
        }
    }
}
