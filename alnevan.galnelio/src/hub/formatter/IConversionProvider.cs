/*
 * Contract that converts a DateTime from local time to UTC and from UTC back to local time.
 */
using System;

namespace alnevan.galnelio.hub.formatter
{
    public interface IConversionProvider
    {
        DateTime ConvertLocalDateTimeToUtc(DateTime dateTime);

        DateTime ConvertUtcDateTimeToLocal(DateTime dateTime);
    }
}
