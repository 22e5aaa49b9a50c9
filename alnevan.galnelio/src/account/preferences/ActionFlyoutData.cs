/*
 * Plain holder that pairs an action flyout name with its default action, as two string properties
 * with backing fields and no checks.
 */
namespace alnevan.galnelio.account.preferences
{
    public class ActionFlyoutData
    {
        private string _name;
        public string Name
        {
            get { return _name; }

            set
            {
                _name = value;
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
