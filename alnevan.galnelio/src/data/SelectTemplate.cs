using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// SelectTemplate are used to simulate the specific ability of SqlServer Views, but for Entities.
    /// SelectTemplates give an alternative way to perform complex recursive or narrow-scope queries on the
    /// data platform.
    /// </summary>
    [Loader(typeof(loader.SelectTemplateLoader))]
    public class SelectTemplate
    {
        private string _name;
        private string _ref;
        private string _nameQualifier;
        private string _aliasQualifier;
        private DefaultModeType _defaultMode;
        private WorkflowContextModeType _workflowContextMode;
        private List<Select> _select;
        
        /// <summary>
        /// A unique identifier for use when referencing this SelectTemplate from elsewhere.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value;  }
        }

        /// <summary>
        /// A name reference to another Select Template which you can reference to save
        /// repeating elements of large Select Templates that may be shared between multiple
        /// queries. Always attached at level 0.
        /// </summary>
        public string Ref
        {
            get { return _ref;}
            set { _ref = value; }
        }

        public string NameQualifier
        {
            get { return _nameQualifier; }
            set { _nameQualifier = value; }
        }

        public string AliasQualifier
        {
            get { return _aliasQualifier; }
            set { _aliasQualifier = value; }
        }

        public DefaultModeType DefaultMode
        {
            get { return _defaultMode; }
            set { _defaultMode = value; }
        }

        public WorkflowContextModeType WorkflowContextMode
        {
            get { return _workflowContextMode; }
            set { _workflowContextMode = value; }
        }

        public List<Select> Select
        {
            get { return _select; }
            set { _select = value; }
        }

        /// <summary>
        /// Select starts as an empty list, so callers can add entries without a null check.
        /// </summary>
        public SelectTemplate()
        {
            Select = new List<Select>();
        }

        /// <summary>
        /// Rebuilds each Select through its copy constructor, so the template copy owns its whole
        /// tree. A null Select list becomes empty.
        /// </summary>
        public SelectTemplate(SelectTemplate selectTemplate)
        {
            Name = selectTemplate.Name;
            Ref = selectTemplate.Ref;
            NameQualifier = selectTemplate.NameQualifier;
            AliasQualifier = selectTemplate.AliasQualifier;
            DefaultMode = selectTemplate.DefaultMode;
            WorkflowContextMode = selectTemplate.WorkflowContextMode;

            Select = new List<Select>();
            if (null != selectTemplate.Select)
            {
                foreach (Select s in selectTemplate.Select)
                {
                    Select.Add(new Select(s));
                }
            }
        }
    }
}
