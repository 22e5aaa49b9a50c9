/*
 * Adds no members, so both copy constructors simply run the base copy of the three request values.
 */
namespace alnevan.galnelio.navigation
{
	public class NavigationLinkResult : NavigationLinkRequest
	{
	    public NavigationLinkResult()
	    {
	    }

	    public NavigationLinkResult(NavigationLinkRequest nlr)
            : base(nlr)
	    {
	    }

	    public NavigationLinkResult(NavigationLinkResult nlr)
            : base(nlr)
	    {
	    }
	}
}
