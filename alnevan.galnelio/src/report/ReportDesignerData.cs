/*
 * Holds a designer reference string with its XML payload; the copy constructor builds a separate
 * XmlData from the source's, so the copy does not share that object.
 */
using alnevan.galnelio.xml;

namespace alnevan.galnelio.report
{
    public class ReportDesignerData 
    {
        private string _ref;

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        private XmlData _xml;

        public XmlData Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

		public ReportDesignerData() { }

        public ReportDesignerData(ReportDesignerData reportDesignerData)
        {
            this.Ref = reportDesignerData.Ref;

            // A source with null Xml leaves the copy's Xml null.
            if (reportDesignerData.Xml != null)
            {
                this.Xml = new XmlData(reportDesignerData.Xml);
            }
        }       
    }
}
