using alnevan.galnelio.entity;

namespace alnevan.galnelio.navigation
{
	/// <summary>
	/// Request for NavigationPath
	/// </summary>
	public class NavigationPathRequest
	{
		/// <summary>
		/// The entity definition.
		/// </summary>
		public string EntityDef
		{
			get;
			set;
		}

		/// <summary>
		/// The entity key.
		/// </summary>
		public EntityKey Key
		{
			get;
			set;
		}

	    public NavigationPathRequest()
	    {
	        Key = new EntityKey();
	    }

	    public NavigationPathRequest(NavigationPathRequest npr)
	    {
	        EntityDef = npr.EntityDef;
	        // The key reference is shared, not cloned, so changes through either request affect
	        // both.
	        Key = npr.Key;
	    }
	}
}
