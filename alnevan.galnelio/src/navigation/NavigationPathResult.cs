namespace alnevan.galnelio.navigation
{
	/// <summary>
	/// Result for NavigationPath
	/// </summary>
	public class NavigationPathResult : NavigationPathRequest
	{
		private long _appPartitionId;

		private long _domainPartitionId;

		private long _subPartitionId;

		private string _subPartitionPath;

		public NavigationPathResult()
		{
		}

		public NavigationPathResult(NavigationPathRequest npr)
			: base(npr)
		{
		}

	    /// <summary>
	    /// The base constructor copies EntityDef and Key, with Key shared by reference, and then
	    /// the partition fields are copied.
	    /// </summary>
	    public NavigationPathResult(NavigationPathResult npr)
            : base(npr)
	    {
	        AppPartitionId = npr.AppPartitionId;
	        DomainPartitionId = npr.DomainPartitionId;
	        SubPartitionId = npr.SubPartitionId;
	        SubPartitionPath = npr.SubPartitionPath;
	    }

		/// <summary>
		/// The application partition id
		/// </summary>
		public long AppPartitionId
		{
			get { return _appPartitionId; }
			set { _appPartitionId = value; }
		}

		/// <summary>
		/// The domain partition id
		/// </summary>
		public long DomainPartitionId
		{
			get { return _domainPartitionId; }
			set { _domainPartitionId = value; }
		}

		/// <summary>
		/// The sub-partition id
		/// </summary>
		public long SubPartitionId
		{
			get { return _subPartitionId; }
			set { _subPartitionId = value; }
		}

		/// <summary>
		/// The sub-partition path
		/// </summary>
		public string SubPartitionPath
		{
			get { return _subPartitionPath; }
			set { _subPartitionPath = value; }
		}
	}
}
