/*
 * Holds one auto number definition as a mutable settings object: its numbering fields (starting
 * and current value, width, prefix and suffix with their conditional forms, type), validation
 * settings, attribute tokens, and the dependency paths and relationships tied to the prefix and
 * suffix. Instances are either built empty by the parameterless constructor and then filled
 * through setters, or cloned by the copy constructor, which gives the clone its own lists.
 * DependencyPaths joins the prefix and suffix paths into a fresh list on each read.
 */
using System;
using System.Collections.Generic;

using alnevan.galnelio.entity;
using alnevan.galnelio.configuration;

namespace alnevan.galnelio.autonumber
{
    public class AutoNumber
    {
        private string _listName;
        private EntityKey _key = null;
        private bool _allowDuplicates;
        private string _parentEntityAttribute;
        private string _entityDefAttributeName;
        private string _entityDefName;
        private string _validationRegularExpression;
        private string _validationLabel;
        private List<AttributeToken> _tokens;
        private string _label;
        private long _currentValue;
        private string _prefix;
        private string _prefixConditional;
        private long _startingNumber;
        private string _suffix;
        private string _suffixConditional;
        private string _type;
        private long _width;
        private bool _shareNumberInChildPartitions;
        private List<string> _prefixDependencyPaths;
        private List<string> _suffixDependencyPaths;
        private List<DependencyRelationship> _dependencyRelationships;

        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public bool AllowDuplicates
        {
            get { return _allowDuplicates; }
            set { _allowDuplicates = value; }
        }

        /// <summary>
        /// Derived, not stored: it is true whenever ParentEntityAttribute is neither null nor
        /// empty. The setter discards what it is given, so the only way to change this flag is to
        /// set ParentEntityAttribute.
        /// </summary>
        public bool UseParentAsSeed { get { return !string.IsNullOrEmpty(ParentEntityAttribute); } set { } }

        public string ParentEntityAttribute
        {
            get { return _parentEntityAttribute; }
            set { _parentEntityAttribute = value; }
        }

        public string EntityDefAttributeName
        {
            get { return _entityDefAttributeName; }
            set { _entityDefAttributeName = value; }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        public string ValidationRegularExpression
        {
            get { return _validationRegularExpression; }
            set { _validationRegularExpression = value; }
        }

        public string ValidationLabel
        {
            get { return _validationLabel; }
            set { _validationLabel = value; }
        }

        public List<AttributeToken> Tokens
        {
            get { return _tokens; }
            set { _tokens = value; }
        }

        /// <summary>
        /// A definition counts as unsaved when it has no key, or when its key's Id is 0.
        /// </summary>
        public bool IsNew
        {
            get { return (this.Key == null || this.Key.Id == 0); }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public long CurrentValue
        {
            get
            {
                return _currentValue;
            }
            set
            {
                _currentValue = value;
            }
        }

        public string Prefix
        {
            get
            {
                return _prefix;
            }
            set
            {
                _prefix = value;
            }
        }

        public string PrefixConditional
        {
            get
            {
                return _prefixConditional;
            }
            set
            {
                _prefixConditional = value;
            }
        }

        public long StartingNumber
        {
            get
            {
                return _startingNumber;
            }
            set
            {
                _startingNumber = value;
            }
        }

        public string Suffix
        {
            get
            {
                return _suffix;
            }
            set
            {
                _suffix = value;
            }
        }

        public string SuffixConditional
        {
            get
            {
                return _suffixConditional;
            }
            set
            {
                _suffixConditional = value;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public long Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public bool ShareNumberInChildPartitions
        {
            get
            {
                return _shareNumberInChildPartitions;
            }
            set
            {
                _shareNumberInChildPartitions = value;
            }
        }

        public List<string> PrefixDependencyPaths
        {
            get { return _prefixDependencyPaths; }
            set { _prefixDependencyPaths = value; }
        }

        public List<string> SuffixDependencyPaths
        {
            get { return _suffixDependencyPaths; }
            set { _suffixDependencyPaths = value; }
        }

        public List<DependencyRelationship> DependencyRelationships
        {
            get { return _dependencyRelationships; }
            set { _dependencyRelationships = value; }
        }

        /// <summary>
        /// Sets a fresh key and empty lists so that DependencyPaths, and a later copy taken from
        /// this instance, can walk them without null checks. Only the setters can make them null
        /// afterwards.
        /// </summary>
        public AutoNumber()
        {
            this.Key = new EntityKey();
            this.Tokens = new List<AttributeToken>();
            this.SuffixDependencyPaths = new List<string>();
            this.PrefixDependencyPaths = new List<string>();
            this.DependencyRelationships = new List<DependencyRelationship>();
        }

        /// <summary>
        /// Copies every setting from autoNumber into a new instance. The source and each of its
        /// Tokens, PrefixDependencyPaths, SuffixDependencyPaths and DependencyRelationships lists
        /// must be non-null, because each is enumerated without a check. Tokens and relationships
        /// go through their own copy constructors, and the path strings go into new lists, so
        /// adding or removing entries on one instance leaves the other's lists unchanged.
        /// </summary>
        public AutoNumber(AutoNumber autoNumber, bool copyKeys)
        {
            this.ListName = autoNumber.ListName;
            this.AllowDuplicates = autoNumber.AllowDuplicates;
            this.EntityDefAttributeName = autoNumber.EntityDefAttributeName;
            this.EntityDefName = autoNumber.EntityDefName;
            this.CurrentValue = autoNumber.CurrentValue;
            this.Prefix = autoNumber.Prefix;
            this.PrefixConditional = autoNumber.PrefixConditional;
            this.StartingNumber = autoNumber.StartingNumber;
            this.Suffix = autoNumber.Suffix;
            this.SuffixConditional = autoNumber.SuffixConditional;
            this.Type = autoNumber.Type;
            this.Width = autoNumber.Width;
            this.Label = autoNumber.Label;
            this.ValidationLabel = autoNumber.ValidationLabel;
            this.ValidationRegularExpression = autoNumber.ValidationRegularExpression;
            this.UseParentAsSeed = autoNumber.UseParentAsSeed;
            this.ParentEntityAttribute = autoNumber.ParentEntityAttribute;
            // The key is carried over only when copyKeys is true and the source has a key, as a
            // new EntityKey built from it. In every other case the clone starts with a fresh
            // EntityKey, just as the parameterless constructor gives.
            if (copyKeys && autoNumber.Key != null)
            {
                this.Key = new EntityKey(autoNumber.Key);
            }
            else
            {
                this.Key = new EntityKey();
            }
            this.ShareNumberInChildPartitions = autoNumber.ShareNumberInChildPartitions;
            this.Tokens = new List<AttributeToken>();

            foreach (AttributeToken token in autoNumber.Tokens)
            {
                this.Tokens.Add(new AttributeToken(token));
            }

            this.PrefixDependencyPaths = new List<string>();
            foreach (string path in autoNumber.PrefixDependencyPaths)
            {
                this.PrefixDependencyPaths.Add(path);
            }

            this.SuffixDependencyPaths = new List<string>();
            foreach (string path in autoNumber.SuffixDependencyPaths)
            {
                this.SuffixDependencyPaths.Add(path);
            }

            this.DependencyRelationships = new List<DependencyRelationship>();
            foreach (DependencyRelationship relation in autoNumber.DependencyRelationships)
            {
                this.DependencyRelationships.Add(new DependencyRelationship(relation));
            }
        }

        /// <summary>
        /// Builds a new list on each read: all prefix paths first, then all suffix paths, skipping
        /// a null list and keeping duplicates. With prefix paths [a] and suffix paths [b, a] the
        /// result is [a, b, a]. Changes to the returned list do not reach the stored lists.
        /// </summary>
        public List<string> DependencyPaths
        {
            get
            {
                List<string> dependencyPaths = new List<string>();

                if (this.PrefixDependencyPaths != null)
                {
                    dependencyPaths.AddRange(this.PrefixDependencyPaths);
                }

                if (this.SuffixDependencyPaths != null)
                {
                    dependencyPaths.AddRange(this.SuffixDependencyPaths);
                }

                return dependencyPaths;
            }
        }
    }
}
