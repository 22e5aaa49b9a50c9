/*
 * Records whether a named app is enabled for one partition; a new instance starts with a null
 * name, false and zero.
 */
namespace alnevan.galnelio.app {
	public class PartitionAppVisibility
	{
        private string _appName;
		private bool _isEnabled;
		private long _partitionId;

		public string AppName
		{
			get { return _appName; }
			set { _appName = value; }
		}

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		public long PartitionId
		{
			get { return _partitionId; }
			set { _partitionId = value; }
		}

		public PartitionAppVisibility() { }

	}

}
