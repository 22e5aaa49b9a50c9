namespace alnevan.galnelio.task {

	/// <summary>
	/// Command to execute the appropriate code.
	/// </summary>
	public enum TaskCommand {
		/// <summary>
		/// Reassigns a task to another user.
		/// </summary>
		ReassignTask,
	}
}
