/*
 * Formats a decimal amount as currency. When a currency definition is supplied it formats through
 * CurrencyHelper; otherwise it uses the "C" format of the current thread's culture. The showSymbol
 * flag only reaches the helper path.
 */
using System.Threading;
using alnevan.galnelio.currency;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.formatter
{
    public class CurrencyFormatter
    {
        private readonly CurrencyDefinition _currencyDefinition;
        private readonly bool _showSymbol;

        public CurrencyFormatter(CurrencyDefinition currencyDefinition, bool showSymbol = false)
        {
            _currencyDefinition = currencyDefinition;
            _showSymbol = showSymbol;
        }


        public string CurrencyToString( decimal amount)
        {
            return currencyValueToString(amount);
        }

        /// <summary>
        /// With a null definition the result depends on the culture of the calling thread at the
        /// moment of the call.
        /// </summary>
        private string currencyValueToString(decimal amount)
        {
            if (_currencyDefinition != null)
                return CurrencyHelper.GetFormattedAmount(amount,_currencyDefinition,_showSymbol);
            return amount.ToString("C", Thread.CurrentThread.CurrentCulture);
        }
    }
}
