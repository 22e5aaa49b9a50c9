namespace alnevan.galnelio.share {

	/// <summary>
	/// Resource types.
	/// </summary>
		
	public enum ShareResourceType {
		/// <summary>
		/// Default comes first so an unset value is not mistaken for a real resource type.
		/// </summary>
		Default,
		App,
		Partition
	}
}
