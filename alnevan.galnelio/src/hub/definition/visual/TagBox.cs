/*
 * Describes a query-backed tag box field. Selection mode, query parameter paths, dependency
 * settings and data path are plain properties, while data explicits and label paths are child
 * property collections wrapped in cached fields. Those wrappers are created on first use under the
 * Explicits and LabelPaths keys and rebuilt from stored properties when properties are loaded. The
 * label paths are also created when the builder prepares the element, and reading LabelPaths
 * creates them on demand, so that getter always returns a collection.
 */
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TagBox : QueryField<TagBox>, IDependent, IBuild
    {
        private static class Names { public const string TagBox = "TagBox", SelectionMode = "SelectionMode", QueryParameterPaths = "QueryParameterPaths", DependentPath = "DependentPath", DependencyBehavior = "DependencyBehavior", Explicits = "Explicits", LabelPaths = "LabelPaths", DataPath = "DataPath"; }

        private alnevan.galnelio.hub.query.explicits.ExplicitCollection _explicits = null;
        private LabelPathCollection _labelPaths = null;

        public override string Type { get { return Names.TagBox; } }

        /// <summary>
        /// An unset selection mode reads as SelectionMode.Default.
        /// </summary>
        public SelectionMode SelectionMode() { return Properties.EnumOrDefault<SelectionMode>(Names.SelectionMode, definition.visual.SelectionMode.Default); }
        public TagBox SelectionMode(SelectionMode selectionMode) { Properties.Enum<SelectionMode>(Names.SelectionMode, selectionMode); return this; }

        public string QueryParameterPaths() { return Properties.String(Names.QueryParameterPaths); }
        public TagBox QueryParameterPaths(string queryParameterPaths) { Properties.String(Names.QueryParameterPaths, queryParameterPaths); return this; }
        
        public string DependentPath() { return Properties.String(Names.DependentPath); }
        public TagBox DependentPath(string path) { Properties.String(Names.DependentPath, path); return this; }

        /// <summary>
        /// Unset flags read as DependencyFlags.Default.
        /// </summary>
        public DependencyFlags DependencyBehavior() { return Properties.EnumOrDefault<DependencyFlags>(Names.DependencyBehavior, DependencyFlags.Default); }
        public TagBox DependencyBehavior(DependencyFlags flags) { Properties.Enum<DependencyFlags>(Names.DependencyBehavior, flags); return this; }

        public string DataPath() { return Properties.String(Names.DataPath); }
        public TagBox DataPath(string dataPath) { Properties.String(Names.DataPath, dataPath); return this; }

        /// <summary>
        /// Only entries of type DataExplicit are returned; other explicit kinds in the collection
        /// are skipped. With no collection yet, the result is empty rather than null.
        /// </summary>
        public IEnumerable<DataExplicit> DataExplicits()
        {
            if (_explicits == null) return Enumerable.Empty<DataExplicit>();
            return _explicits.OfType<DataExplicit>();
        }

        public TagBox DataExplicits(params string[] paths)
        {
            return DataExplicits(paths.AsEnumerable());
        }

        /// <summary>
        /// Each path becomes its own DataExplicit, appended in order, and duplicates are not
        /// filtered. An empty sequence leaves the Explicits collection uncreated.
        /// </summary>
        public TagBox DataExplicits(IEnumerable<string> paths)
        {
            foreach (var path in paths)
            {
                var e = new DataExplicit(path);
                addExplicit(e);
            }

            return this;
        }

        public TagBox LabelPath(LabelPath labelPath)
        {
            createLabelPaths();
            _labelPaths.Add(labelPath);

            return this;
        }

        /// <summary>
        /// Replaces the cached wrapper and stores its property collection under LabelPaths. Passing
        /// null hands null to the property store, and the next LabelPaths read then creates a fresh
        /// empty collection.
        /// </summary>
        public TagBox LabelPaths(LabelPathCollection labelPaths)
        {
            _labelPaths = labelPaths;
            Properties.Properties(Names.LabelPaths, labelPaths?.Properties);
            return this;
        }

        public LabelPathCollection LabelPaths()
        {
            createLabelPaths();
            return _labelPaths;
        }

        public TagBox() : base(Names.TagBox) { }
        public TagBox(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Wrappers are rebuilt only for nodes present in the loaded properties; an absent node
        /// leaves the field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var explicits = Properties.Properties(Names.Explicits);
            if (explicits != null)
            {
                _explicits = new alnevan.galnelio.hub.query.explicits.ExplicitCollection(explicits);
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

        void IBuild.Prepare()
        {
            createLabelPaths();
        }
    }
}
