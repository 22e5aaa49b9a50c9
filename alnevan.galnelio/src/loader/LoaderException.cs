/*
 * Signals loader lookup failures, such as a missing LoaderAttribute.
 */
namespace alnevan.galnelio.loader
{
    using System;

    public class LoaderException : Exception
    {
        public LoaderException(string message) : base(message) { }

    }

}
