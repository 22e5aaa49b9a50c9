/*
 * Times a delegate in wall-clock milliseconds by reading DateTime.Now before and after invoking
 * it.
 */
using System;

namespace alnevan.galnelio.performance
{
    public static class Timing
    {
        public static double MeasureElapsed(Action action)
        {
            var startTime = DateTime.Now;
            // If the action throws, the exception propagates and no time is returned.
            action.Invoke();
            return DateTime.Now.Subtract(startTime).TotalMilliseconds;
        }
    }
}
