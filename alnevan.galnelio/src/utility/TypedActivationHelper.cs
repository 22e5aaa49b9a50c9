using System;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Creates a T through its public constructor that takes a single TArg.
    /// </summary>
    public static class TypedActivationHelper<T, TArg>
    {
        public static T Create(TArg arg)
        {
            return (T)Activator.CreateInstance(typeof(T), new object[] { arg });
        }
    }
}
