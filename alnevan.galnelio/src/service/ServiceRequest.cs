/*
 * Base for service requests that get a process-wide numeric Id, an activity Guid and settings,
 * with the payload text supplied by subclasses.
 */
using System;
using System.Threading;

namespace alnevan.galnelio.service {
	public abstract class ServiceRequest {
		private static long _nextId;

		public abstract String Label { get; }

		public long Id { get; protected set; }
		public Guid ActivityId { get; set; }

		public ServiceSettings Settings { get; protected set; }

	    public string Payload
	    {
	        // Payload always allows packing and compression; callers needing them off must call
	        // GetPayload(false).
	        get { return GetPayload(true); }
	    }

		public abstract string GetPayload(bool allowPackingAndCompressing);

		public ServiceRequest() {
			// Interlocked.Increment makes ids unique across threads; the first id is 1, and once
			// the counter reaches long.MaxValue it is reset to 0.
			Id = Interlocked.Increment(ref _nextId);

			if (_nextId == long.MaxValue) {
				Interlocked.Exchange(ref _nextId, 0);
			}
		}

		public ServiceRequest(ServiceSettings settings)
			: this() {
			Settings = settings;
		}
	}
}
