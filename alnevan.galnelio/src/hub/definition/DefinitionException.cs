/*
 * Exception carrying a message for definition data that cannot be used, such as an unknown command
 * type.
 */
using System;

namespace alnevan.galnelio.hub.definition
{
    public class DefinitionException : Exception
    {
        public DefinitionException(string message) : base(message)
        {
        }
    }
}
