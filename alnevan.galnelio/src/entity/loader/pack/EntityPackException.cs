using System;

namespace alnevan.galnelio.entity.loader.pack
{
    /// <summary>
    /// Packed entity data could not be read.
    /// </summary>
    public class EntityPackException : Exception
    {
        public EntityPackException(string message) : base(message)
        {
        }
    }
}
