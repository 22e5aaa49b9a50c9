/*
 * An Exception subclass that carries only a message string.
 */
using System;

namespace alnevan.galnelio.hub.service
{
    public class HubServiceException : Exception
    {
        public HubServiceException(string message) : base(message)
        {
        }
    }
}
