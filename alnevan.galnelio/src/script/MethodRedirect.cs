/*
 * Holds a pair of strings, From and To, as a plain settable object; neither value is checked, and
 * both stay null until assigned.
 */
namespace alnevan.galnelio.script
{
    public class MethodRedirect
    {
        #region Fields
        private string _from;

        private string _to;
        #endregion

        #region Properties
        public string From
        {
            get
            {
                return this._from;
            }
            set
            {
                this._from = value;
            }
        }

        public string To
        {
            get
            {
                return this._to;
            }
            set
            {
                this._to = value;
            }
        }
        #endregion
    }
}
