/*
 * Declares the settable state of a report request: XElement fragments for extra sort and where
 * clauses, date and time format strings, partition and entity ids, report name, file and reference
 * key, two ReportParameter lists, and AddParameter taking a name and an untyped value.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.resolve;

namespace alnevan.galnelio.report
{
	public interface IReportCriteria
	{
		XElement AdditionalSort { get; set; } 
		XElement AdditionalWhere { get; set; }
		string DataSourceReportFile { get; set; } 
		string DateFormatLong { get; set; } 
		string DateFormatShort { get; set; } 
		List<ReportParameter> InteractiveParameters { get; set; } 
		long PartitionId { get; set; } 
		long ReportEntityId { get; set; }
		string ReportName { get; set; } 
		List<ReportParameter> ReportParameters { get; set; }
        string ReportReferenceKey { get; set; }
		string TimeFormatLong { get; set; } 
		string TimeFormatShort { get; set; } 

		void AddParameter(string name, object value);
	}
}
