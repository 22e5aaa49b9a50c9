/*
 * Gives named locks inside this process: each key maps to one shared object in a static
 * dictionary. The constructor tries Monitor.TryEnter with a timeout, either throwing or just
 * recording failure. Dispose releases the monitor only if it was acquired, and only once.
 */
#region Imports

using System;
using System.Collections.Concurrent;
using System.Threading;

#endregion

namespace alnevan.launch
{
	public class ProcessLock : IDisposable
	{
		private object _lockingObject;
		private bool _lockAcquired;
		private bool _disposed;
		private static ConcurrentDictionary<string, object> _lockingObjects = new ConcurrentDictionary<string, object>();

		public static class LockTimeout
		{
			/// <summary>
			/// -1 is the value Monitor.TryEnter treats as waiting without limit.
			/// </summary>
			public const int Infinite = -1;
			public const int FiveSeconds = 5000;
			public const int TenSeconds = 10000;
			public const int FifteenSeconds = 15000;
			public const int ThirtySeconds = 30000;
			public const int OneMinute = 60000;
		}

		public ProcessLock(string lockKey) : this(lockKey, LockTimeout.OneMinute)
		{
		}

		public ProcessLock(string lockKey, int timeoutInMilliseconds) : this(lockKey, timeoutInMilliseconds, true)
		{
		}

		public ProcessLock(string lockKey, int timeoutInMilliseconds, bool throwExceptionIfLockAcquisitionTimesOut)
		{
			_lockingObject = getLockingObject(lockKey);

			_lockAcquired = Monitor.TryEnter(_lockingObject, timeoutInMilliseconds);

			// When no exception is requested, a timed-out lock is simply not held, and Dispose
			// does nothing.
			if (!_lockAcquired & throwExceptionIfLockAcquisitionTimesOut)
			{
				throw new LockException($"Could not acquire process lock '{lockKey}'");
			}
		}

		/// <summary>
		/// Monitor.Exit must run on the thread that acquired the lock, so dispose on that same
		/// thread.
		/// </summary>
		public void Dispose()
		{
			if (!_disposed)
			{
				if (_lockAcquired)
				{
					Monitor.Exit(_lockingObject);
				}
				_disposed = true;
			}
		}

		private static object getLockingObject(string lockKey)
		{
			// Checked again inside the lock so two threads cannot store different objects for one
			// key. Entries are never removed.
			if (!_lockingObjects.ContainsKey(lockKey))
			{
				lock (_lockingObjects)
				{
					if (!_lockingObjects.ContainsKey(lockKey))
					{
						_lockingObjects[lockKey] = new object();
					}
				}
			}

			return _lockingObjects[lockKey];
		}
	}

}
