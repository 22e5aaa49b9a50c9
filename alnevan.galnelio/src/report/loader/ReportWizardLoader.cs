/*
 * Converts a ReportWizard to and from XML. Reading looks for an AlnevanReport child of the given
 * element, whose own name is not checked, and hands each known section to its own static populate
 * method, ignoring unknown sections. Writing builds the same shape under a Wizard root, skipping
 * sections whose collections are null, and both directions delegate filter conditions to
 * ConditionalLoader. Enum and number values that fail to parse leave the wizard's existing value
 * in place instead of failing the load.
 */
using System.Xml.Linq;
using System.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.condition;
using alnevan.galnelio.utility;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.report;
using alnevan.galnelio.entity;
using alnevan.galnelio.data;
using System.Collections.Generic;
using System.Globalization;

namespace alnevan.galnelio.report.loader
{
	public class ReportWizardLoader
	{

		/// <summary>
		/// Returns a fresh wizard even when the element is null or lacks AlnevanReport; it then
		/// keeps only its constructor defaults.
		/// </summary>
		public ReportWizard CreateFromXml(XElement reportWizardXml)
		{
			ReportWizard reportWizard = new ReportWizard();

			this.SetReportWizardFromXml(reportWizard, reportWizardXml);

			return reportWizard;
		}

		/// <summary>
		/// Fills an existing wizard in place. Sections missing from the XML leave their properties
		/// untouched, while each section present replaces its whole collection, so if a section
		/// appears twice only the last one survives.
		/// </summary>
		public void SetReportWizardFromXml(ReportWizard reportWizard, XElement reportWizardElement)
		{
			if (reportWizardElement == null)
				return;

			XElement reportWizardAttributes = reportWizardElement.Element("AlnevanReport");
			if (reportWizardAttributes == null)
				return;

			foreach (XElement attribute in reportWizardAttributes.Elements())
			{
				// XName.ToString puts any namespace in braces before the local name, so these
				// cases match only elements without a namespace.
				switch (attribute.Name.ToString())
				{
					case "Layout":
						{
							populateLayoutAttributes(reportWizard, attribute);
							break;
						}
					case "Fields":
						{
							populateFieldAttributes(reportWizard, attribute);
							break;
						}
					case "Grouping":
						{
							populateGroupAttributes(reportWizard, attribute);

							break;
						}
					case "Sorting":
						{
							populateSortAttributes(reportWizard, attribute);
							break;
						}
					case "Filters":
						{
							populateFilterAttributes(reportWizard, attribute);
							break;
						}
					case "Calculations":
						{
							populateCalculationAttributes(reportWizard, attribute);
							break;
						}
					default:
						{
							break;
						}
				}
			}
		}

		/// <summary>
		/// A null wizard gives null. ReportTitle and ApplicationName fall back to empty strings,
		/// but Name and each column's Label, EntityName and EntityAttributeName must be non-null,
		/// because XAttribute rejects a null value.
		/// </summary>
		public XElement CreateXml(ReportWizard reportWizard)
		{
			if (reportWizard == null)
				return null;

			XElement element = new XElement("Wizard");
			XElement reportWizardAttributes = new XElement("AlnevanReport");
			element.Add(reportWizardAttributes);


			//Report Layout
			XElement layoutElement = new XElement("Layout",
													 new XAttribute("ReportTitle", reportWizard.ReportTitle ?? string.Empty),
													 new XAttribute("PaperSize", reportWizard.PaperSize),
													 new XAttribute("Orientation", reportWizard.Orientation),
													 new XAttribute("ApplicationName", reportWizard.ApplicationName ?? string.Empty),
													 new XAttribute("Name", reportWizard.Name),
													 new XElement("Margins",
														new XElement("Bottom", reportWizard.MarginBottom),
														new XElement("Left", reportWizard.MarginLeft),
														new XElement("Right", reportWizard.MarginRight),
														new XElement("Top", reportWizard.MarginTop)));
			reportWizardAttributes.Add(layoutElement);


			//COLUMNS
			if (reportWizard.Columns != null)
			{
				// One Field per column, using the attribute names populateFieldAttributes reads.
				reportWizardAttributes.Add(new XElement("Fields",
									reportWizard.Columns.Select(column =>
								new XElement("Field",
													  new XAttribute("Label", column.Label),
													  new XAttribute("EntityName", column.EntityName),
													  new XAttribute("EntityAttributeName", column.EntityAttributeName),
													  new XAttribute("DataType", column.DataType),
													  new XAttribute("UseFormat", column.UseFormat),
													  new XAttribute("HorizontalAlignment", column.HorizontalAlignment),
													  new XAttribute("VerticalAlignment", column.VerticalAlignment),
													  new XAttribute("Width", column.Width)))));
			}



			//GROUPS

			if (reportWizard.Groups != null)
			{
				// Each group's attribute name is stored as element text, not as an attribute;
				// populateGroupAttributes reads it back from Value.
				reportWizardAttributes.Add(new XElement("Grouping",
						   reportWizard.Groups.Select(group =>
					   new XElement("GroupField",
										 new XAttribute("DataType", group.DataType))
										 { Value = group.EntityAttributeName })));
			}



			//SORTING

			if (reportWizard.Sorts != null)
			{
				// The field name is element text and the direction goes in SortOrder; on read, a
				// Sort without SortOrder is dropped.
				reportWizardAttributes.Add(new XElement("Sorting",
						   reportWizard.Sorts.Select(sort =>
					   new XElement("Sort",
										 new XAttribute("SortOrder", sort.Direction))
										 { Value = sort.FieldName })));
			}

			//FILTERS
			if (reportWizard.Filters != null)
			{
				// Conditions go under a Where element inside Filters, the element
				// populateFilterAttributes looks for.
				ConditionalLoader cLoader = new ConditionalLoader();
				reportWizardAttributes.Add(new XElement("Filters",
						   cLoader.CreateXmlFromList(reportWizard.Filters, "Where")));
			}


			//CALCULATIONS
			if (reportWizard.Calculations != null)
			{
				reportWizardAttributes.Add(new XElement("Calculations",
						   reportWizard.Calculations.Select(calc =>
					   new XElement("Calculation",
						   new XAttribute("EntityAttributeName", calc.EntityAttributeName),
						   new XAttribute("Scope", calc.Scope),
						   new XAttribute("Type", calc.Type)))));

			}

			return element;
		}

		/// <summary>
		/// The list is replaced before the null check, so a null section still leaves an empty
		/// list. An unparsable Scope or Type keeps the new object's default instead of dropping the
		/// entry. Enum.TryParse also accepts numeric text, so "7" parses even when no member has
		/// that value.
		/// </summary>
		private static void populateCalculationAttributes(ReportWizard reportWizard, XElement calculationSection)
		{
			reportWizard.Calculations = new System.Collections.Generic.List<ReportWizardCalculation>();

			if (calculationSection == null)
				return;

			foreach (XElement calcElement in calculationSection.Elements("Calculation"))
			{
				ReportWizardCalculation calculation = new ReportWizardCalculation();
				calculation.EntityAttributeName = calcElement.GetString("EntityAttributeName");

				CalculationScopeEnum scope;
				if (System.Enum.TryParse<CalculationScopeEnum>(calcElement.GetString("Scope"), out scope))
				{
					calculation.Scope = scope;
				}

				CalculationTypeEnum type;
				if (System.Enum.TryParse<CalculationTypeEnum>(calcElement.GetString("Type"), out type))
				{
					calculation.Type = type;
				}


				reportWizard.Calculations.Add(calculation);
			}
		}

		/// <summary>
		/// Every Field element yields a column, even when none of its values parse; UseFormat falls
		/// back to false.
		/// </summary>
		private static void populateFieldAttributes(ReportWizard reportWizard, XElement fieldSection)
		{
			reportWizard.Columns = new System.Collections.Generic.List<ReportWizardColumn>();

			if (fieldSection == null)
				return;



			foreach (XElement columnElement in fieldSection.Elements("Field"))
			{
				ReportWizardColumn column = new ReportWizardColumn();

				column.EntityName = columnElement.GetString("EntityName");
				column.EntityAttributeName = columnElement.GetString("EntityAttributeName");
				column.Label = columnElement.GetString("Label");
				column.UseFormat = columnElement.GetBool("UseFormat", false);

				EntityAttributeDataType dataType;
				if (System.Enum.TryParse<EntityAttributeDataType>(columnElement.GetString("DataType"), out dataType))
				{
					column.DataType = dataType;
				}

				HorizontalAlignmentEnum horzAlign;
				if (System.Enum.TryParse<HorizontalAlignmentEnum>(columnElement.GetString("HorizontalAlignment"), out horzAlign))
				{
					column.HorizontalAlignment = horzAlign;
				}

				VerticalAlignmentEnum vAlignment;
				if (System.Enum.TryParse<VerticalAlignmentEnum>(columnElement.GetString("VerticalAlignment"), out vAlignment))
				{
					column.VerticalAlignment = vAlignment;
				}

				double width;
				// With the invariant culture and AllowThousands, "1,250.5" reads as 1250.5, and a
				// comma is taken as a group separator on every machine, not as a decimal point.
				if (double.TryParse(columnElement.GetString("Width"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out width))
				{
					column.Width = width;
				}

				reportWizard.Columns.Add(column);
			}
		}

		/// <summary>
		/// Filters stay an empty list unless Where exists and has at least one child, so an empty
		/// Where never reaches ConditionalLoader.
		/// </summary>
		private static void populateFilterAttributes(ReportWizard reportWizard, XElement filterSection)
		{
			reportWizard.Filters = new List<Conditional>();

			if (filterSection == null)
				return;


			if ((filterSection.Element("Where") != null) && (filterSection.Element("Where").Elements().Count() > 0))
			{
				ConditionalLoader loader = new ConditionalLoader();
				reportWizard.Filters = loader.CreateListFromXml(filterSection.Element("Where"));
			}


		}

		/// <summary>
		/// The group name comes from the element's text, which is an empty string, not null, when
		/// the element is empty.
		/// </summary>
		private static void populateGroupAttributes(ReportWizard reportWizard, XElement groupSection)
		{
			reportWizard.Groups = new System.Collections.Generic.List<ReportWizardGroup>();

			if (groupSection == null)
				return;



			foreach (XElement groupElement in groupSection.Elements("GroupField"))
			{
				ReportWizardGroup group = new ReportWizardGroup();
				group.EntityAttributeName = groupElement.Value;

				EntityAttributeDataType dataType;
				if (System.Enum.TryParse<EntityAttributeDataType>(groupElement.GetString("DataType"), out dataType))
				{
					group.DataType = dataType;
				}

				reportWizard.Groups.Add(group);
			}
		}

		/// <summary>
		/// Sort elements without a SortOrder attribute are skipped; Sort.ParseSortOrder decides how
		/// the attribute text maps to a direction.
		/// </summary>
		private static void populateSortAttributes(ReportWizard reportWizard, XElement sortSection)
		{
			reportWizard.Sorts = new System.Collections.Generic.List<alnevan.galnelio.data.Sort>();

			if (sortSection == null)
				return;



			foreach (XElement sortElement in sortSection.Elements("Sort"))
			{
				XAttribute sortAttribute = sortElement.Attribute("SortOrder");
				if (sortAttribute != null)
				{
					reportWizard.Sorts.Add(new alnevan.galnelio.data.Sort()
					{
						FieldName = sortElement.Value,
						Direction = Sort.ParseSortOrder(sortAttribute.Value)
					});
				}
			}
		}

		/// <summary>
		/// Unlike the other sections, Layout resets nothing first: attributes and margins missing
		/// from the XML keep their current values. SetReportWizardFromXml passes only elements it
		/// has enumerated, so the section is never null here.
		/// </summary>
		private static void populateLayoutAttributes(ReportWizard reportWizard, XElement layoutSection)
		{
			foreach (XAttribute attribute in layoutSection.Attributes())
			{
				switch (attribute.Name.ToString())
				{
					case "ApplicationName":
						{
							reportWizard.ApplicationName = attribute.Value;
							break;
						}

					case "Orientation":
						{
							OrientationEnum orientation;
							if (System.Enum.TryParse<OrientationEnum>(attribute.Value, out orientation))
							{
								reportWizard.Orientation = orientation;
							}
							break;
						}
					case "PaperSize":
						{
							PageSizeEnum pageSize;
							if (System.Enum.TryParse<PageSizeEnum>(attribute.Value, out pageSize))
							{
								reportWizard.PaperSize = pageSize;
							}
							break;
						}
					case "ReportTitle":
						{
							reportWizard.ReportTitle = attribute.Value;
							break;
						}
					case "Name":
						{
							reportWizard.Name = attribute.Value;
							break;
						}
					default:
						{
							break;
						}
				}
			}

			// Each known margin is read through GetElementValueDouble; other child names are
			// ignored, and a missing Margins element leaves every margin unchanged.
			XElement marginsElement = layoutSection.Element("Margins");
			if (marginsElement != null)
			{
				foreach (XElement marginElement in marginsElement.Elements())
				{
					switch (marginElement.Name.ToString())
					{
						case "Bottom":
							{
								reportWizard.MarginBottom = marginElement.GetElementValueDouble();
								break;
							}
						case "Left":
							{
								reportWizard.MarginLeft = marginElement.GetElementValueDouble();
								break;
							}
						case "Right":
							{
								reportWizard.MarginRight = marginElement.GetElementValueDouble();
								break;
							}
						case "Top":
							{
								reportWizard.MarginTop = marginElement.GetElementValueDouble();
								break;
							}
						default:
							{
								break;
							}
					}
				}
			}
		}
	}
}
