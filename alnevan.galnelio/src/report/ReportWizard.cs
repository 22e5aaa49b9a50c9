/*
 * Models the settings a report wizard gathers: application and title, page margins, orientation
 * and paper size, plus lists of columns, calculations, filters, sorts and groups. ReportWizard
 * owns these lists, and the three helper classes below describe single columns, calculations and
 * groups by entity attribute name. The ReportWizard copy constructor calls the copy constructors
 * of Sort, Conditional, ReportWizardColumn and ReportWizardCalculation, so each copied list holds
 * new items, while scalar settings are copied directly.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.report
{
    public class ReportWizard 
    {
        private string _applicationName;
        private List<ReportWizardCalculation> _calculations;
        private List<ReportWizardColumn> _columns;
        private List<condition.Conditional> _filters;
        private List<ReportWizardGroup> _groups;
        private Double _marginBottom;
        private Double _marginLeft;
        private Double _marginRight;
        private Double _marginTop;
        private string _name;
        private enums.OrientationEnum _orientation;
        private enums.PageSizeEnum _paperSize;
        private string _reportTitle;
        private List<data.Sort> _sorts;

        /// <summary>
        /// A fresh wizard gets a new Guid string as Name, so wizards made this way have distinct
        /// names in practice. Application and title start as empty strings, and Sorts, Filters,
        /// Columns and Calculations start as empty lists. Groups is not created and stays null, and
        /// margins start at 0.
        /// </summary>
        public ReportWizard()
        {            
            this.ApplicationName = string.Empty;
            this.ReportTitle = string.Empty;
            this.Name = Guid.NewGuid().ToString();
            this.Sorts = new List<data.Sort>();
            this.Filters = new List<condition.Conditional>();
            this.Columns = new List<ReportWizardColumn>();
            this.Calculations = new List<ReportWizardCalculation>();
        }

        /// <summary>
        /// Expects the source's Sorts, Filters, Columns and Calculations to be non-null, since each
        /// is iterated; a null one throws NullReferenceException. The copy keeps the source's Name,
        /// so source and copy carry the same name.
        /// </summary>
        public ReportWizard(ReportWizard reportWizard)
        {
            this.ApplicationName = reportWizard.ApplicationName;
            // Groups is assigned by reference, not rebuilt, so both wizards hold the same list,
            // and adding or removing a group in one shows in the other; a null source Groups stays
            // null.
            this.Groups = reportWizard.Groups;
            this.MarginBottom = reportWizard.MarginBottom;
            this.MarginLeft = reportWizard.MarginLeft;
            this.MarginRight = reportWizard.MarginRight;
            this.MarginTop = reportWizard.MarginTop;
            this.Name = reportWizard.Name;
            this.Orientation = reportWizard.Orientation;
            this.PaperSize = reportWizard.PaperSize;
            this.ReportTitle = reportWizard.ReportTitle;

            // Each sort is cloned through its copy constructor into a new list, so editing a sort
            // in the copy leaves the source untouched; the same pattern follows for filters,
            // columns and calculations.
            this.Sorts = new List<data.Sort>();
            foreach (data.Sort sort in reportWizard.Sorts)
            {
                this.Sorts.Add(new data.Sort(sort));
            }

            this.Filters = new List<condition.Conditional>();
            foreach (condition.Conditional filter in reportWizard.Filters)
            {
                this.Filters.Add(new condition.Conditional(filter));
            }

            this.Columns = new List<ReportWizardColumn>();
            foreach (ReportWizardColumn column in reportWizard.Columns)
            {
                this.Columns.Add(new ReportWizardColumn(column));
            }

            this.Calculations = new List<ReportWizardCalculation>();
            foreach (ReportWizardCalculation calculation in reportWizard.Calculations)
            {
                this.Calculations.Add(new ReportWizardCalculation(calculation));
            }
        }

        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        public List<ReportWizardCalculation> Calculations
        {
            get { return _calculations; }
            set { _calculations = value; }
        }

        public List<ReportWizardColumn> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public List<condition.Conditional> Filters
        {
            get { return _filters; }
            set { _filters = value; }
        }

        /// <summary>
        /// Unlike the other lists, this one is null after the default constructor, so callers must
        /// check it or assign it before adding groups.
        /// </summary>
        public List<ReportWizardGroup> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        /// <summary>
        /// Margins are plain doubles with no range check; the default constructor leaves all four
        /// at 0.
        /// </summary>
        public double MarginBottom
        {
            get { return _marginBottom; }
            set { _marginBottom = value; }
        }

        public double MarginLeft
        {
            get { return _marginLeft; }
            set { _marginLeft = value; }
        }

        public double MarginRight
        {
            get { return _marginRight; }
            set { _marginRight = value; }
        }

        public double MarginTop
        {
            get { return _marginTop; }
            set { _marginTop = value; }
        }

        /// <summary>
        /// Set to a Guid string by the default constructor and copied unchanged by the copy
        /// constructor; the setter accepts any value, including null.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public enums.OrientationEnum Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }

        public enums.PageSizeEnum PaperSize
        {
            get { return _paperSize; }
            set { _paperSize = value; }
        }

        public string ReportTitle
        {
            get { return _reportTitle; }
            set { _reportTitle = value; }
        }

        public List<data.Sort> Sorts
        {
            get { return _sorts; }
            set { _sorts = value; }
        }
    }


    /// <summary>
    /// Describes one calculation on an entity attribute, with its scope and type enums; the copy
    /// constructor copies all three fields.
    /// </summary>
    public class ReportWizardCalculation 
    {
        private string _entityAttributeName;
        private enums.CalculationScopeEnum _scope;
        private enums.CalculationTypeEnum _type;

        public ReportWizardCalculation() { }

        public ReportWizardCalculation(ReportWizardCalculation reportWizardCalculation)
        {
            this.EntityAttributeName = reportWizardCalculation.EntityAttributeName;
            this.Scope = reportWizardCalculation.Scope;
            this.Type = reportWizardCalculation.Type;
        }

        public string EntityAttributeName
        {
            get { return _entityAttributeName; }
            set { _entityAttributeName = value; }
        }

        public enums.CalculationScopeEnum Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        public enums.CalculationTypeEnum Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }


    /// <summary>
    /// Describes one output column: the entity and attribute it shows, its data type, label,
    /// alignments, width, and whether UseFormat is set.
    /// </summary>
    public class ReportWizardColumn 
    {
        private entity.EntityAttributeDataType _dataType;
        private string _entityAttributeName;
        private string _entityName;
        private enums.HorizontalAlignmentEnum _horizontalAlignment;
        private string _label;
        private enums.VerticalAlignmentEnum _verticalAlignment;
        private double _width;
        private bool _useFormat;

        public ReportWizardColumn() { }

        /// <summary>
        /// Copies the eight fields one by one; a field added to the class is not carried into
        /// copies unless a line is added here.
        /// </summary>
        public ReportWizardColumn(ReportWizardColumn reportWizardColumn)
        {
            this.DataType = reportWizardColumn.DataType;
            this.EntityAttributeName = reportWizardColumn.EntityAttributeName;
            this.EntityName = reportWizardColumn.EntityName;
            this.HorizontalAlignment = reportWizardColumn.HorizontalAlignment;
            this.Label = reportWizardColumn.Label;
            this.VerticalAlignment = reportWizardColumn.VerticalAlignment;
            this.Width = reportWizardColumn.Width;
            this.UseFormat = reportWizardColumn.UseFormat;
        }

        public entity.EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public string EntityAttributeName
        {
            get { return _entityAttributeName; }
            set { _entityAttributeName = value; }
        }

        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        public enums.HorizontalAlignmentEnum HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { _horizontalAlignment = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public enums.VerticalAlignmentEnum VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { _verticalAlignment = value; }
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public bool UseFormat
        {
            get { return _useFormat; }
            set { _useFormat = value; }
        }
    }


    /// <summary>
    /// Describes one grouping by entity attribute and data type; unlike the other helper classes it
    /// has no copy constructor, and the wizard's copy constructor shares the Groups list instead of
    /// copying its items.
    /// </summary>
    public class ReportWizardGroup 
    {
        private entity.EntityAttributeDataType _dataType;
        private string _entityAttributeName;

        public ReportWizardGroup() { }

        public entity.EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public string EntityAttributeName
        {
            get { return _entityAttributeName; }
            set { _entityAttributeName = value; }
        }
    }
}
