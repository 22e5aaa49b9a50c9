using System;

namespace alnevan.launch
{
	/// <summary>
	/// Thrown when a ProcessLock is not acquired within its timeout.
	/// </summary>
	public class LockException : Exception
	{
		public LockException(string message) : base(message)
		{
		}
	}
}
