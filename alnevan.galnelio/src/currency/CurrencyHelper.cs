using System.Globalization;
using System.Threading;

namespace alnevan.galnelio.currency
{
    /// <summary>
    /// Formats amounts for a currency definition: the definition's precision gives the number of
    /// decimal places and its symbol is shown only when asked for. Separators and the placement of
    /// the symbol follow the current thread culture.
    /// </summary>
    public static class CurrencyHelper
    {
        public static string GetFormattedAmount(decimal amount, CurrencyDefinition currencyDefinition, bool showSymbol)
        {
            var format = (NumberFormatInfo)Thread.CurrentThread.CurrentCulture.NumberFormat.Clone();
            format.CurrencyDecimalDigits = currencyDefinition.Precision();
            format.CurrencySymbol = showSymbol ? (currencyDefinition.Symbol() ?? string.Empty) : string.Empty;
            return amount.ToString("C", format).Trim();
        }
    }
}
