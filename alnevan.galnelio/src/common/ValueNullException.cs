/*
 * An exception whose message names the value that was null. The parameterless constructor keeps
 * the base message.
 */
using System;

namespace alnevan.galnelio.common
{
    public class ValueNullException : Exception
    {
        #region Constructors

        public ValueNullException()
        {
        }

        public ValueNullException(string name)
            : base(createMessage(name))
        {
        }

        public ValueNullException(string name, Exception inner)
            : base(createMessage(name), inner)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A null or empty name gives the generic text. Otherwise the name is prefixed, so
        /// "Contact" gives "Contact has a null value.".
        /// </summary>
        private static string createMessage(string name)
        {
            if (String.IsNullOrEmpty(name))
                return "An expected value is null.";

            return name + " has a null value.";
        }

        #endregion
    }
}
