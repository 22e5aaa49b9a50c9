using System;
using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.script;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// A query element that nests other Selects through Attributes, forming a tree. The copy
    /// constructor deep-copies that tree recursively.
    /// </summary>
    public class Select
    {
        /// <summary>
        /// Upper bound given for MaxLevel. No setter here checks it, so values above 99 are stored
        /// unchanged.
        /// </summary>
        public const int MAXLEVEL = 99;

        private SelectType _type;
        private string _elementType;
        private ScriptSettings _platformScript;
        private string _name;
        private string _alias;
        private EntityAttributeDataType _dataType;
        private List<Select> _attributes;
        /// <summary>
        /// Starts at 1 in every constructor. The copy constructor takes the source value as it is.
        /// </summary>
        private int _maxLevel;
        private DefaultModeType _defaultMode;
        private List<Sort> _sort;
        private List<Conditional> _where;
        private bool _keyOnly;
        private SelectTemplate _selectTemplate;
        private string _linkedEntityDef;
        private WorkflowContextModeType _workflowContextMode;
        private SelectCopyMode _copyMode;
        private string _description;
        private string _label;
        private SelectDefault _default;

        private string _dataFunction;

        private ParameterCollection _dataFunctionParameters;

        /// <summary>
        /// Defines whether the struct is explicitly or implicitly included.
        /// </summary>
        public SelectType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Defines whether the element is an Attribute or BusinessLayerStruct.
        /// </summary>
        public string ElementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }

        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        /// <summary>
        /// The name of the EntityAttribute or [build-service]-specific struct defined in [EntityLib].[ModelFile].
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// An alias to use in place of the Name to reference its output in the TargetStruct.
        /// Default is [Name].
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// Identifies the type and detail of the attribute this class defines.
        ///  
        /// </summary>
        /// <remarks>This applies only when ElementType is Attribute.</remarks>
        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// The collection of select statements that directly belong to this select. This 
        /// also, defines which portion of attributes, struct to build under a target struct
        /// and how those attributes and struct are linked (if multiple exist), one with others.
        /// </summary>
        public List<Select> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        /// <summary>
        /// A level of recursion to use for multiple levels of a recursive struct. The maximum is 99 which
        /// can be overridden with "*" to indicate infinite recursion until the end. Default is 1.
        /// </summary>
        public int MaxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        /// <summary>
        /// Defines how data in a data view will display in a search grid - whether by itself, or incremented to 0, 1, 2...
        /// </summary>
        public DefaultModeType DefaultMode
        {
            get { return _defaultMode; }
            set { _defaultMode = value; }
        }

        /// <summary>
        /// The ordered collection of sorts.
        /// </summary>
        public List<Sort> Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        /// <summary>
        /// The ordered/priority collection of ANDs.
        /// </summary>
        public List<Conditional> Where
        {
            get { return _where; }
            set { _where = value; }
        }

        /// <summary>
        /// If true, then the JSON encoder will only encode the Keys of entities encountered during an
        /// EntitySet encoding.
        /// </summary>
        public bool KeyOnly
        {
            get { return _keyOnly; }
            set { _keyOnly = value; }
        }

        /// <summary>
        /// A SelectTemplate whose Select elements collection will be combined into the Select collection
        /// during EntitySet creation.
        /// </summary>
        public SelectTemplate SelectTemplate
        {
            get { return _selectTemplate; }
            set { _selectTemplate = value; }
        }

        /// <summary>
        /// An optional full entityDef as ModelFile:EntityDef to link children via this
        /// </summary>
        public string LinkedEntityDef
        {
            get { return _linkedEntityDef; }
            set { _linkedEntityDef = value; }
        }

        /// <summary>
        /// Defines how a workflow context (AccountingLineKey, CurrencyExchangeRateKey and ExchangeRateTypeKey) have to be provided as Entity
        /// </summary>
        public WorkflowContextModeType WorkflowContextMode
        {
            get { return _workflowContextMode; }
            set { _workflowContextMode = value; }
        }

        /// <summary>
        /// Defines how the attribute copying will be done.
        /// </summary>
        public SelectCopyMode CopyMode
        {
            get { return _copyMode; }
            set { _copyMode = value; }
        }

        /// <summary>
        /// A descriptive annotation for the Select that can (probably, should) be used to clarify
        /// the behaviour or purpose of the Select.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// A label suitable for display in a list of Selects in development consoles.
        /// Should not exceed 255 chars.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// A single element of default data source. Will be ignored if null.
        /// </summary>
        public SelectDefault Default
        {
            get { return _default; }
            set { _default = value; }
        }

        /// <summary>
        /// An optional data function to be used instead of an TargetEntityType as the source for the select.
        /// Example data function names: ao_WhereIsTheBuildingOfPermitJoinRow, pr_WhatIsTheNetCashOnHandJoinRow
        /// </summary>
        public string DataFunction
        {
            get { return _dataFunction; }
            set { _dataFunction = value; }
        }

        /// <summary>
        /// Optional array of key-value parameter pairs to be used as the parameters for a data function.
        /// The values here can be parameter macros like '$(MyParameter)' which will be replaced by a value from 
        /// the parameters collection when ExecuteDataFunction is called.
        /// </summary>
        public ParameterCollection DataFunctionParameters
        {
            get { return _dataFunctionParameters; }
            set { _dataFunctionParameters = value; }
        }

        /// <summary>
        /// IncludeMode is not copied by the copy constructor, so a copy keeps the default value.
        /// </summary>
        public IncludeMode IncludeMode { get; set; }

        public EntityDefAttribute AttributeDef { get; set; }

        public string AppName { get; set; }

        /// <summary>
        /// Leaves Name, Alias and DataType at their defaults. All four collections are created
        /// empty so callers can add to them without null checks.
        /// </summary>
        public Select()
        {
            ElementType = "Attribute";
            MaxLevel = 1;

            Attributes = new List<Select>();
            Sort = new List<Sort>();
            Where = new List<Conditional>();
            DataFunctionParameters = new ParameterCollection();
        }

        /// <summary>
        /// Alias starts equal to name, so output is keyed by the name until an alias is set.
        /// </summary>
        public Select(string name, int maxLevel = 1)
        {
            ElementType = "Attribute";
            Name = name;
            Alias = name;
            DataType = EntityAttributeDataType.Default;
            MaxLevel = maxLevel;

            Attributes = new List<Select>();
            Sort = new List<Sort>();
            Where = new List<Conditional>();
            DataFunctionParameters = new ParameterCollection();
        }

        /// <summary>
        /// Unlike the (name, maxLevel) constructor, this one leaves DataType at its default and
        /// does not set it to Default.
        /// </summary>
        public Select(string elementType, string name, string alias, int maxLevel = 1)
        {
            ElementType = elementType;
            Name = name;
            // An empty or null alias falls back to name. For example, ("Attribute", "Total", "")
            // gives Alias "Total".
            Alias = !String.IsNullOrEmpty(alias) ? alias : name;
            MaxLevel = maxLevel;

            Attributes = new List<Select>();
            Sort = new List<Sort>();
            Where = new List<Conditional>();
            DataFunctionParameters = new ParameterCollection();
        }

        /// <summary>
        /// Deep copy. Lists, the script, the template, the default and the parameters are rebuilt,
        /// so editing the copy never changes the source. AttributeDef is the one reference that
        /// stays shared.
        /// </summary>
        public Select(Select select)
        {
            Type = select.Type;
            ElementType = select.ElementType;
            if (select.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(select.PlatformScript);
            }
            Name = select.Name;
            Alias = select.Alias;
            DataType = select.DataType;
            DataFunction = select.DataFunction;

            // Clone select.attributes
            Attributes = new List<Select>();
            // A null list on the source becomes an empty list on the copy, so the copy's
            // collections are never null.
            if (null != select.Attributes)
            {
                foreach (Select s in select.Attributes)
                {
                    // Recursion here copies nested Selects to any depth, so cycles in Attributes
                    // would recurse without end.
                    Attributes.Add(new Select(s));
                }
            }

            // Clone select.sorts
            Sort = new List<Sort>();
            if (null != select.Sort)
            {
                foreach (Sort s in select.Sort)
                {
                    Sort.Add(new Sort(s));
                }
            }

            // Clone select.wheres
            Where = new List<Conditional>();
            if (null != select.Where)
            {
                foreach (Conditional w in select.Where)
                {
                    Where.Add(new Conditional(w));
                }
            }
            
            MaxLevel = select.MaxLevel;
            DefaultMode = select.DefaultMode;
            KeyOnly = select.KeyOnly;
            if (null != select.SelectTemplate)
            {
                SelectTemplate = new SelectTemplate(select.SelectTemplate);
            }
            LinkedEntityDef = select.LinkedEntityDef;
            WorkflowContextMode = select.WorkflowContextMode;
            CopyMode = select.CopyMode;
            Label = select.Label;
            Description = select.Description;
            if (null != select.Default)
            {
                Default = new SelectDefault(select.Default);
            }

            // Clone DataFunctionParameter
            DataFunctionParameters = new ParameterCollection();
            if (null != select.DataFunctionParameters)
            {
                foreach (Parameter p in select.DataFunctionParameters)
                {
                    DataFunctionParameters.Add(new Parameter(p));
                }
            }
            // AttributeDef is assigned by reference, so the copy and the source share it.
            AttributeDef = select.AttributeDef;
            AppName = select.AppName;
        }
    }
}
