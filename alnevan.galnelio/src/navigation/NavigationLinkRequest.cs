/*
 * A link request carries a domain key, an entity id and a link string, with a copy constructor for
 * duplicating one.
 */
namespace alnevan.galnelio.navigation
{
	public class NavigationLinkRequest
	{
		public string DomainKey { get; set; }

		public long EntityId { get; set; }

		public string Link { get; set; }

	    public NavigationLinkRequest()
	    {
	    }

	    /// <summary>
	    /// Copies all three values; a null argument throws because its members are read directly.
	    /// </summary>
	    public NavigationLinkRequest(NavigationLinkRequest navigationLinkRequest)
	    {
	        DomainKey = navigationLinkRequest.DomainKey;
			EntityId = navigationLinkRequest.EntityId;
			Link = navigationLinkRequest.Link;
	    }
	}
}
