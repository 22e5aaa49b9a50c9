/*
 * Buffers HostServiceLog items from any thread in one static pending list and hands them out in
 * batches: Pend adds under a lock, and Collect copies all pending items into a new HostServiceLogs
 * and empties the list under the same lock.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.hostservicelog
{
	public class HostServiceLogs : PropertiedCollection<HostServiceLog>
	{
		static List<HostServiceLog> _pending = new List<HostServiceLog>();

		public static void Pend(HostServiceLog hostServiceLog)
		{
			lock (_pending) { _pending.Add(hostServiceLog); }
		}

		public static bool Collect(out HostServiceLogs hostServiceLogs)
		{
			hostServiceLogs = null;
			lock (_pending)
			{
				if (_pending.Count > 0)
				{
					hostServiceLogs = new HostServiceLogs();
					foreach (HostServiceLog item in _pending) { hostServiceLogs.Add(item); }
					// Emptying within the lock means each pended item lands in exactly one batch.
					_pending.Clear();
				}
			}

			// Returns false, with null output, when nothing was pending.
			return hostServiceLogs != null;
		}

		private static class Names
		{
			public const string HostServiceLogs = "HostServiceLogs";
		}

		public HostServiceLogs() : this(Names.HostServiceLogs) { }

		public HostServiceLogs(string name) : base(name, (p) => createHostServiceLog(p)) { }

		public HostServiceLogs(PropertyCollection properties) : base(properties, (p) => createHostServiceLog(p)) { }
	
		private static HostServiceLog createHostServiceLog(PropertyCollection properties) { return new HostServiceLog(properties); }
	}
}
