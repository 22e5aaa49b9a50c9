/*
 * Extends the base action control settings with three persistence fields: whether persistence is
 * on, its scope, and a name. The default constructor turns persistence on, with app scope and an
 * empty name. The copy constructor lets the base copy its own settings, then copies these three.
 */
using alnevan.galnelio.ui;

namespace alnevan.galnelio.account.preferences
{
    public class ActionFlyoutControlSettings : ActionControlSettings
    {
        private bool _persistenceEnabled;
        public bool PersistenceEnabled
        {
            get { return _persistenceEnabled; }

            set
            {
                _persistenceEnabled = value;
            }
        }

        private PersistenceScope _persistenceScope;
        public PersistenceScope PersistenceScope
        {
            get { return _persistenceScope; }

            set
            {
                _persistenceScope = value;
            }
        }

        private string _persistenceName;
        public string PersistenceName
        {
            get { return _persistenceName; }

            set
            {
                _persistenceName = value;
            }
        }

        public ActionFlyoutControlSettings()
        {
            PersistenceEnabled = true;
            PersistenceScope = PersistenceScope.App;
            // Empty string rather than null, so code that reads the name from a fresh instance
            // gets a non-null value.
            PersistenceName = string.Empty;
        }

        /// <summary>
        /// Copies the persistence fields and, through the base, the action settings.
        /// </summary>
        public ActionFlyoutControlSettings(ActionFlyoutControlSettings settings)
            : base(settings)
        {
            PersistenceEnabled = settings.PersistenceEnabled;
            PersistenceScope = settings.PersistenceScope;
            PersistenceName = settings.PersistenceName;
        }
    }
    }
