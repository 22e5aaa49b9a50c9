/*
 * Describes the items-field variant of a tag box, created with the element name TagBox. A query
 * string, query parameter paths, data and dependent paths and dependency behavior are held as
 * properties. Data explicits and label paths are child property collections wrapped in cached
 * fields, created on first use under the Explicits and LabelPaths keys and rebuilt from stored
 * properties on load. Unlike the TagBox field, reading LabelPaths does not create the collection.
 * It returns null until a label path is added, a collection is set or loaded, or the builder's
 * Prepare runs.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TagBoxItemsField : ItemsField<TagBoxItemsField>, IDependent, IBuild
    {
        private static class Names { public const string TagBox = "TagBox", Query = "Query", QueryParameterPaths = "QueryParameterPaths", DataPath = "DataPath", DependentPath = "DependentPath", DependencyBehavior = "DependencyBehavior", Explicits = "Explicits", LabelPaths = "LabelPaths"; }

        private alnevan.galnelio.hub.query.explicits.ExplicitCollection _explicits = null;
        private LabelPathCollection _labelPaths = null;

        public String Query()
        {
            return Properties.String(Names.Query);
        }

        public TagBoxItemsField Query(String query)
        {
            Properties.String(Names.Query, query);
            return this;
        }

        public string QueryParameterPaths() { return Properties.String(Names.QueryParameterPaths); }
        public TagBoxItemsField QueryParameterPaths(string queryParameterPaths) { Properties.String(Names.QueryParameterPaths, queryParameterPaths); return this; }

        public String DataPath()
        {
            return Properties.String(Names.DataPath);
        }

        public TagBoxItemsField DataPath(String path)
        {
            Properties.String(Names.DataPath, path);
            return this;
        }

        public String DependentPath()
        {
            return Properties.String(Names.DependentPath);
        }

        public TagBoxItemsField DependentPath(String path)
        {
            Properties.String(Names.DependentPath, path);
            return this;
        }

        /// <summary>
        /// Unset flags read as DependencyFlags.Default.
        /// </summary>
        public DependencyFlags DependencyBehavior()
        {
            return Properties.EnumOrDefault<DependencyFlags>(Names.DependencyBehavior, DependencyFlags.Default);
        }

        public TagBoxItemsField DependencyBehavior(DependencyFlags flags)
        {
            Properties.Enum<DependencyFlags>(Names.DependencyBehavior, flags);
            return this;
        }

        /// <summary>
        /// Filters to DataExplicit entries only; before any explicit is added or loaded, the result
        /// is an empty sequence.
        /// </summary>
        public IEnumerable<DataExplicit> DataExplicits()
        {
            if (_explicits == null) return Enumerable.Empty<DataExplicit>();
            return _explicits.OfType<DataExplicit>();
        }

        public TagBoxItemsField DataExplicits(params string[] paths)
        {
            return DataExplicits(paths.AsEnumerable());
        }

        /// <summary>
        /// Appends one DataExplicit per path in input order without removing duplicates. The
        /// Explicits node is created on the first path, so an empty input creates nothing.
        /// </summary>
        public TagBoxItemsField DataExplicits(IEnumerable<string> paths)
        {
            foreach (var path in paths)
            {
                var e = new DataExplicit(path);
                addExplicit(e);
            }

            return this;
        }

        public TagBoxItemsField LabelPath(LabelPath labelPath)
        {
            createLabelPaths();
            _labelPaths.Add(labelPath);

            return this;
        }

        /// <summary>
        /// Stores the given collection's properties under LabelPaths, or null when null is passed.
        /// It keeps the wrapper, so LabelPaths returns this same instance.
        /// </summary>
        public TagBoxItemsField LabelPaths(LabelPathCollection labelPaths)
        {
            _labelPaths = labelPaths;
            Properties.Properties(Names.LabelPaths, labelPaths?.Properties);
            return this;
        }

        public LabelPathCollection LabelPaths()
        {
            return _labelPaths;
        }

        public TagBoxItemsField() : base(Names.TagBox) { }
        public TagBoxItemsField(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Only nodes present in the loaded properties replace the cached wrappers.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var explicits = Properties.Properties(Names.Explicits);
            if (explicits != null)
            {
                _explicits = new ExplicitCollection(explicits);
            }

            var p = Properties.Properties(Names.LabelPaths);
            if (p != null)
            {
                _labelPaths = new LabelPathCollection(p);
            }
        }

        private void addExplicit(Explicit explicit_)
        {
            if (_explicits == null) { _explicits = new alnevan.galnelio.hub.query.explicits.ExplicitCollection(Properties.New(Names.Explicits)); }
            _explicits.Add(explicit_);
        }
        
        private void createLabelPaths()
        {
            if (_labelPaths == null) { _labelPaths = new LabelPathCollection(Properties.New(Names.LabelPaths)); }
        }

        /// <summary>
        /// Gives the builder a non-null label path collection even when none was configured.
        /// </summary>
        void IBuild.Prepare()
        {
            createLabelPaths();
        }
    }
}
