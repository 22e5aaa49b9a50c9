using System.Linq;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Describes where a picker gets its items from: a query or a path, the display and value
    /// paths, and an optional single condition.
    /// </summary>
    public class ItemsSource : property.Propertied
    {
        /// <summary>
        /// Created lazily by Where(Condition) or when properties are loaded; it stays null while no
        /// condition exists.
        /// </summary>
        protected ConditionCollection _where;

        #region DisplayPath property behaviors
        /// <summary>
        /// Gets the display path.
        /// </summary>
        /// <returns>The display path.</returns>
        public string DisplayPath()
        {
            return Properties.String(Names.DisplayPath);
        }

        /// <summary>
        /// Sets the display path.
        /// </summary>
        /// <param name="displayPath">Display path.</param>
        public ItemsSource DisplayPath(string displayPath)
        {
            Properties.String(Names.DisplayPath, displayPath);
            return this;
        }
        #endregion

        #region Query property behaviors
        /// <summary>
        /// Gets the query.
        /// </summary>
        /// <returns>The query.</returns>
        public string Query()
        {
            return Properties.String(Names.Query);
        }

        /// <summary>
        /// Sets the query.
        /// </summary>
        /// <param name="query">Query.</param>
        public ItemsSource Query(string query)
        {
            Properties.String(Names.Query, query);
            return this;
        }
        #endregion

        #region QueryParameterPaths property behaviors
        /// <summary>
        /// Gets the items the comma separated paths into attachments to the query.
        /// </summary>
        /// <returns>The items the comma separated paths into attachments to the query.</returns>
        public string QueryParameterPaths()
        {
            // Held as one comma-separated string and never split in this class.
            return Properties.String(Names.QueryParameterPaths);
        }

        /// <summary>
        /// Sets the items comma separated paths into attachments to the query.
        /// </summary>
        /// <param name="queryParameterPaths">Query parameter paths.</param>
        public ItemsSource QueryParameterPaths(string queryParameterPaths)
        {
            Properties.String(Names.QueryParameterPaths, queryParameterPaths);
            return this;
        }
        #endregion

        #region Path property behaviors
        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <returns>The path.</returns>
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        /// <summary>
        /// Sets the path.
        /// </summary>
        /// <param name="path">Path.</param>
        public ItemsSource Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
        #endregion

        #region PathScope property behaviors
        /// <summary>
        /// Gets the scope.
        /// </summary>
        /// <returns>The scope.</returns>
        public PathScope PathScope()
        {
            // A missing value reads as PathScope.Default.
            return Properties.EnumOrDefault(Names.PathScope, visual.PathScope.Default);
        }

        /// <summary>
        /// Sets the scope.
        /// </summary>
        /// <param name="pathScope">Path scope.</param>
        public ItemsSource PathScope(PathScope pathScope)
        {
            Properties.Enum(Names.PathScope, pathScope);

            return this;
        }
        #endregion

        #region ValuePath property behaviors
        /// <summary>
        /// Gets the value path.
        /// </summary>
        /// <returns>The value path.</returns>
        public string ValuePath()
        {
            return Properties.String(Names.ValuePath);
        }

        /// <summary>
        /// Sets the value path.
        /// </summary>
        /// <param name="valuePath">Value path.</param>
        public ItemsSource ValuePath(string valuePath)
        {
            Properties.String(Names.ValuePath, valuePath);
            return this;
        }
        #endregion

        #region Where property behaviors
        /// <summary>
        /// Gets the where.
        /// </summary>
        /// <returns>The where.</returns>
        public Condition Where()
        {
            // With no collection there is no condition, and null is returned.
            if(_where == null) return null;

            // Only the first condition is exposed, even if the loaded collection holds more than
            // one.
            return _where.FirstOrDefault();
        }

        /// <summary>
        /// Sets the where.
        /// </summary>
        /// <param name="where">Where.</param>
        public ItemsSource Where(Condition where)
        {
            // The old condition is removed first, so at most one is ever held; passing null clears
            // the existing collection without removing it.
            _where?.Clear();

            if (where != null)
            {
                if (_where == null)
                { 
                    // The collection is created under "Where", the same key that onPropertiesSet
                    // reads back.
                    _where = new ConditionCollection(Properties.New("Where"));
                }
                _where.Add(where);
            }

            return this;
        }
        #endregion

        public ItemsSource()
            : base(Names.ItemsSource)
        {
        }

        public ItemsSource(property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds the condition collection from the loaded "Where" set; when the key is missing,
        /// the existing collection is kept.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var propertiesResult = Properties.Properties(Names.Where);

            if (propertiesResult != null)
            {
                _where = new ConditionCollection(propertiesResult);
            }
        }

        private static class Names
        {
            public const string ItemsSource = "ItemsSource";
            public const string DisplayPath = "DisplayPath";
            public const string Query = "Query";
            public const string QueryParameterPaths = "QueryParameterPaths";
            public const string Path = "Path";
            public const string PathScope = "PathScope";
            public const string ValuePath = "ValuePath";
            public const string Where = "Where";
        }
    }
}
