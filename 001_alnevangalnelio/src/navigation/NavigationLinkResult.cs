namespace alnevan.galnelio.navigation
{
	public class NavigationLinkResult : NavigationLinkRequest
	{
		private string _link;

		/// <summary>
		/// The new modifier hides the base Link, so which value is read depends on the static type
		/// of the reference. Base-typed code reads the inherited property, not this one.
		/// </summary>
		public new string Link
		{
			get { return _link; }
			set { _link = value; }
		}

	    public NavigationLinkResult()
	    {
	    }

	    public NavigationLinkResult(NavigationLinkRequest nlr)
            : base(nlr)
	    {
	    }

	    /// <summary>
	    /// Only the hiding Link is copied here; DomainKey, EntityId and the base Link keep their
	    /// defaults.
	    /// </summary>
	    public NavigationLinkResult(NavigationLinkResult nlr)
	    {
	        Link = nlr.Link;
	    }
	}
}
