/*
 * Generic EventArgs that carry one, two or three typed values. Each class extends the one before
 * it and passes earlier values to its base, so Value, Value2 and Value3 are set only through the
 * constructors.
 */
using System;

namespace alnevan.galnelio.common
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            this.Value = value;
        }

        public T Value { get; private set; }
    }

    public class EventArgs<T, U> : EventArgs<T>
    {
        public EventArgs(T value, U value2)
            : base(value)
        {
            Value2 = value2;
        }

        public U Value2 { get; private set; }
    }

    public class EventArgs<T, U, V> : EventArgs<T, U>
    {
        public EventArgs(T value, U value2, V value3)
            : base(value, value2)
        {
            Value3 = value3;
        }

        public V Value3 { get; private set; }
    }
}
