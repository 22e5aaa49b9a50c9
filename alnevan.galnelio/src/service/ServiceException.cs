/*
 * Exception type that carries only a message.
 */
using System;

namespace alnevan.galnelio.service {
    public class ServiceException : Exception {
        public ServiceException(string message) : base(message) { }
    }
}
