using System;


namespace alnevan.galnelio.threading
{
	/// <summary>
	/// ThreadContext
	/// </summary>
	public abstract class ThreadContext<T> : IDisposable where T : class
	{
		/// <summary>
		/// ThreadStatic gives each thread its own current context; a static initializer would only
		/// run on the first thread, so the field starts null on every thread.
		/// </summary>
		[ThreadStatic]
		private static T _current;

		private bool _disposed;
        protected T _previous;

        /// <summary>
        /// Gets a value indicating whether this instance is chained.
        /// </summary>
        public bool IsChained
        {
            get { return _previous != null; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is root.
        /// </summary>
        public bool IsRoot
        {
            get { return _previous == null; }
        }

		/// <summary>
		/// Current
		/// </summary>
        public static T Current
        {
            get { return _current; }
        }

		/// <summary>
		/// ThreadContext
		/// </summary>
		public ThreadContext()
		{
			// Saves the outer scope before installing this one, so nested scopes form a stack per
			// thread that dispose unwinds in reverse.
			_previous = _current;
        	_current = getThis();
		}

		/// <summary>
		/// Dispose
		/// </summary>
        public void Dispose()
        {
            // A second Dispose does nothing, so the outer scope is restored only once.
            if (!_disposed)
            {
                dispose();
                GC.SuppressFinalize(this);
            }
        }

		private T getThis()
        {
			// The cast yields null unless the subclass is itself T, so a subclass must pass its
			// own type as T.
			return this as T;
        }

		private void dispose()
        {
            disposing();
			// Restores the outer scope; disposing out of order, or on another thread, leaves
			// Current pointing at the wrong scope.
			_current = _previous;
            _disposed = true;
        }

		/// <summary>
		/// disposing
		/// </summary>
		protected virtual void disposing()
        {
        }
	}
}
