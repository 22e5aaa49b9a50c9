/*
 * Holds settings for a remap: a parent path, a match path, a match type, an SQL text and a list of
 * MapDirective items. All of these are stored in the inherited PropertyCollection under the keys
 * in Names. The getters and fluent setters share that store. The map list is kept in a
 * DirectiveCollection wrapper, which is created on the first Map call or rebuilt from a stored
 * Maps entry in onPropertiesSet.
 */
namespace alnevan.galnelio.workflow.migration
{
    using hub.definition.directive;
    using property;
    using System.Collections.Generic;
    using System.Linq;

    public class RemapTo : Propertied
    {
        private DirectiveCollection _mapDirectives;

        public RemapTo() : base(Names.RemapTo)
        {
        }

        public RemapTo(PropertyCollection properties) : base(properties)
        {
        }

        public string ParentPath()
        {
            return Properties.String(Names.ParentPath);
        }

        public RemapTo ParentPath(string path)
        {
            Properties.String(Names.ParentPath, path);
            return this;
        }

        public string MatchPath()
        {
            return Properties.String(Names.MatchPath);
        }

        public RemapTo MatchPath(string path)
        {
            Properties.String(Names.MatchPath, path);
            return this;
        }

        /// <summary>
        /// Reads MatchType.TaskOwner when no Match entry is stored, going by the default passed to
        /// EnumOrDefault.
        /// </summary>
        public MatchType Match()
        {
            return Properties.EnumOrDefault(Names.Match, MatchType.TaskOwner);
        }

        public RemapTo Match(MatchType matchType)
        {
            Properties.Enum(Names.Match, matchType);
            return this;
        }

        public string SQL()
        {
            return Properties.String(Names.SQL);
        }

        public RemapTo SQL(string sql)
        {
            Properties.String(Names.SQL, sql);
            return this;
        }

        /// <summary>
        /// The wrapper is created lazily through Properties.New, so a RemapTo that never receives a
        /// map gets no Maps entry from this method.
        /// </summary>
        public RemapTo Map(MapDirective map)
        {
            if (_mapDirectives == null)
            {
                _mapDirectives = new DirectiveCollection(Properties.New(Names.Maps));
            }

            _mapDirectives.Add(map);
            return this;
        }

        /// <summary>
        /// OfType keeps only the MapDirective items in the DirectiveCollection. It yields an empty
        /// sequence, not null, when no maps exist.
        /// </summary>
        public IEnumerable<MapDirective> Maps()
        {
            return _mapDirectives != null ? _mapDirectives.OfType<MapDirective>() : Enumerable.Empty<MapDirective>();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing Maps entry leaves _mapDirectives as it was.
            PropertyCollection maps = Properties.Properties(Names.Maps);
            if (maps != null)
            {
                _mapDirectives = new DirectiveCollection(maps);
            }
        }

        static class Names
        {
            public const string RemapTo = "RemapTo";
            public const string ParentPath = "ParentPath";
            public const string MatchPath = "MatchPath";
            public const string Match = "Match";
            public const string SQL = "SQL";
            public const string Maps = "Maps";
        }
    }
}
