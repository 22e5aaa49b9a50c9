using System;

namespace alnevan.galnelio.utility
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The short date and short time of the current culture, separated by a space.
        /// </summary>
        public static string ToShortDateTimeString(this DateTime dateTime)
        {
            return dateTime.ToShortDateString() + " " + dateTime.ToShortTimeString();
        }
    }
}
