/*
 * Holds one stored default-action choice for an action flyout, identified by account data key,
 * account id, app name, view name and flyout name. ActionFlyoutSettingLoader reads and writes all
 * six properties as an ActionFlyoutSetting XML element.
 */
namespace alnevan.galnelio.account.preferences
{
    public class ActionFlyoutSetting
    {
        private string _accountDataKey;
        public string AccountDataKey
        {
            get { return _accountDataKey; }

            set
            {
                _accountDataKey = value;
            }
        }

        /// <summary>
        /// Starts at 0, and the loader writes it with 0L as the default argument, the same value an
        /// unset id has.
        /// </summary>
        private long _accountId;
        public long AccountId
        {
            get { return _accountId; }

            set
            {
                _accountId = value;
            }
        }

        private string _appName;
        public string AppName
        {
            get { return _appName; }

            set
            {
                _appName = value;
            }
        }

        private string _viewName;
        public string ViewName
        {
            get { return _viewName; }

            set
            {
                _viewName = value;
            }
        }

        private string _actionFlyoutName;
        public string ActionFlyoutName
        {
            get { return _actionFlyoutName; }

            set
            {
                _actionFlyoutName = value;
            }
        }

        private string _defaultAction;
        public string DefaultAction
        {
            get { return _defaultAction; }

            set
            {
                _defaultAction = value;
            }
        }
    }
    }
