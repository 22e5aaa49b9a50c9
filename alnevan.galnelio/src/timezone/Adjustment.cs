using System;


namespace alnevan.galnelio.timezone
{
	/// <summary>
	/// Adjustment
	/// </summary>
	public class Adjustment 
	{
		private System.DateTime _dateEnd;
		private System.DateTime _dateStart;
		private System.TimeSpan _daylightDelta;
		private AdjustmentTransition _daylightTransitionEnd;
		private AdjustmentTransition _daylightTransitionStart;

		/// <summary>
		/// DateEnd
		/// </summary>
	    public System.DateTime DateEnd
		{
		    get { return _dateEnd; }
		    set { _dateEnd = value; }
		}

		/// <summary>
		/// DateStart
		/// </summary>
	    public System.DateTime DateStart
		{
		    get { return _dateStart; }
		    set { _dateStart = value; }
		}

		/// <summary>
		/// DaylightDelta
		/// </summary>
	    public System.TimeSpan DaylightDelta
		{
		    get { return _daylightDelta; }
		    set { _daylightDelta = value; }
		}

		/// <summary>
		/// DaylightTransitionEnd
		/// </summary>
	    public AdjustmentTransition DaylightTransitionEnd
		{
		    get { return _daylightTransitionEnd; }
		    set { _daylightTransitionEnd = value; }
		}

		/// <summary>
		/// DaylightTransitionStart
		/// </summary>
	    public AdjustmentTransition DaylightTransitionStart
		{
		    get { return _daylightTransitionStart; }
		    set { _daylightTransitionStart = value; }	
		}

		public Adjustment()
		{
		}

		/// <summary>
		/// Builds a deep copy: the two transitions are cloned so the copy's transitions can be
		/// changed without touching the source; a null transition stays null. The copy argument
		/// must not be null.
		/// </summary>
		public Adjustment(Adjustment copy)
		{
			this.DateEnd = copy.DateEnd;
			this.DateStart = copy.DateStart;
			this.DaylightDelta = copy.DaylightDelta;
			// Start is copied before End here, while the properties are declared End first; order
			// has no effect because each copy is independent.
			this.DaylightTransitionStart = copy.DaylightTransitionStart != null ? new AdjustmentTransition(copy.DaylightTransitionStart) : null;
			this.DaylightTransitionEnd = copy.DaylightTransitionEnd != null ? new AdjustmentTransition(copy.DaylightTransitionEnd) : null;
		}
	}
}
