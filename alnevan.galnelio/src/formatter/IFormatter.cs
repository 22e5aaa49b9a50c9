using System;

namespace alnevan.galnelio.formatter
{
    /// <summary>
    /// A formatter that is its own format provider, so it can be passed to its own Format call.
    /// </summary>
    public interface IFormatter : ICustomFormatter, IFormatProvider
    {
    }
}
