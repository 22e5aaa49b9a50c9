namespace alnevan.galnelio.resourcebuilder
{
	/// <summary>
	/// The builder that a tree of directors works for; each director names it.
	/// </summary>
	public class ResourceBuilder
	{
	}
}
