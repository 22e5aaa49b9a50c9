using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.timezone
{
	/// <summary>
	/// TimeZone
	/// </summary>
	[DataContract]
	public class TimeZone
	{
		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		[DataMember]
		public long Id { get; set; }

		/// <summary>
		/// Gets or sets the localized display name.
		/// </summary>
		[DataMember]
		public string LocalizedDisplayName { get; set; }

		/// <summary>
		/// Gets or sets the resource key.
		/// </summary>
		[DataMember]
		public string ResourceKey { get; set; }

		/// <summary>
		/// Gets or sets the base UTC offset.
		/// </summary>
		[DataMember]
		public System.TimeSpan BaseUtcOffset { get; set; }
		
		/// <summary>
		/// Gets or sets the adjustments.
		/// </summary>
		[DataMember]
		public List<Adjustment> Adjustments { get; set; }

	    /// <summary>
		/// TimeZone
		/// </summary>
		public TimeZone()
		{
			// Starts with an empty list so callers and the copy constructor can enumerate without
			// a null check.
			Adjustments = new List<Adjustment>();
		}

		/// <summary>
		/// TimeZone
		/// </summary>
		/// <param name="copy"></param>
		public TimeZone(TimeZone copy)
		{
			// LocalizedDisplayName is copied along with the other values.
			// Each adjustment is cloned so the lists share no instances.
			this.Id = copy.Id;
			this.LocalizedDisplayName = copy.LocalizedDisplayName;
            this.ResourceKey = copy.ResourceKey;
		    this.BaseUtcOffset = copy.BaseUtcOffset;
            this.Adjustments = new List<Adjustment>();
		    // copy.Adjustments must not be null or the foreach throws; the default constructor
		    // guarantees an empty list.
		    foreach (var adjustment in copy.Adjustments)
		    {
		        this.Adjustments.Add(new Adjustment(adjustment));
            }
        }
	}
}
