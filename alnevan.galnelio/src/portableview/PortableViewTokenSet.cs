/*
 * Holds the tokens gathered for one portable view of one app: its name and label, plus lists of
 * entity attribute tokens, culture tokens and common entity attribute tokens. The parameterless
 * constructor starts all three lists empty rather than null. The copy constructor builds on that
 * so the new set gets its own lists holding the same token objects as the source.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.portableview
{
	public class PortableViewTokenSet
	{
        private string _appName;
        private string _portableViewName;
        private string _portableViewLabel;
        private List<PortableViewEntityAttributeToken> _entityAttributeTokens;
        private List<PortableViewCultureToken> _cultureTokens;
        private List<PortableViewEntityAttributeToken> _commonEntityAttributeTokens;

        public PortableViewTokenSet()
        {
            EntityAttributeTokens = new List<PortableViewEntityAttributeToken>();
            CultureTokens = new List<PortableViewCultureToken>();
            CommonEntityAttributeTokens = new List<PortableViewEntityAttributeToken>();
        }

        /// <summary>
        /// Copies a set shallowly. The new lists can be added to or cleared without touching the
        /// source, but each token object is shared, so editing a token through either set changes
        /// both. Chaining to this() first is what creates the three lists before AddRange runs.
        /// AddRange throws ArgumentNullException if any list on the source was set to null.
        /// </summary>
        public PortableViewTokenSet(PortableViewTokenSet tokenSet)
            : this()
        {
            AppName = tokenSet.AppName;
            PortableViewName = tokenSet.PortableViewName;
            PortableViewLabel = tokenSet.PortableViewLabel;
            EntityAttributeTokens.AddRange(tokenSet.EntityAttributeTokens);
            CultureTokens.AddRange(tokenSet.CultureTokens);
            CommonEntityAttributeTokens.AddRange(tokenSet.CommonEntityAttributeTokens);
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string PortableViewLabel
        {
            get { return _portableViewLabel; }
            set { _portableViewLabel = value; }
        }

        public List<PortableViewEntityAttributeToken> EntityAttributeTokens
        {
            get { return _entityAttributeTokens; }
            set { _entityAttributeTokens = value; }
        }

        public List<PortableViewCultureToken> CultureTokens
        {
            get { return _cultureTokens; }
            set { _cultureTokens = value; }
        }

        public List<PortableViewEntityAttributeToken> CommonEntityAttributeTokens
        {
            get { return _commonEntityAttributeTokens; }
            set { _commonEntityAttributeTokens = value; }
        }
	}
}
