namespace alnevan.launch
{
	/// <summary>
	/// What started the launch provider: the launcher program itself, or a service installed inside
	/// an Environment folder.
	/// </summary>
	public enum InstallationHost
	{
		Launcher,
		Service
	}
}
