/*
 * Holds three report-wide settings: the currency format and the standard header and footer flags,
 * the last two typed as common.BooleanType, not bool.
 */
namespace alnevan.galnelio.report
{
    public class ReportSettings 
    {
		/// <summary>
		/// All three start at their enum defaults.
		/// </summary>
		public ReportSettings() { }

        private entity.data.CurrencyFormatType _currencyFormat;
        public entity.data.CurrencyFormatType CurrencyFormat
        {
            get { return _currencyFormat; }
            set { _currencyFormat = value; }
        }

        private common.BooleanType _standardHeader;
        public common.BooleanType StandardHeader
        {
            get { return _standardHeader; }
            set { _standardHeader = value; }
        }

        private common.BooleanType _standardFooter;
        public common.BooleanType StandardFooter
        {
            get { return _standardFooter; }
            set { _standardFooter = value; }
        }
    }
}
