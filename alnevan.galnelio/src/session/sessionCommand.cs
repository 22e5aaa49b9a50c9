namespace alnevan.galnelio.session {

	/// <summary>
	/// Session operation to execute during a transaction
	/// </summary>
	public enum SessionCommand {
		None,
		GetInfo,
		PublishProfile,
		UnpublishProfile,
		End
	}
}
