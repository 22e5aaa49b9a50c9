using System.ComponentModel;

namespace alnevan.launch
{
	/// <summary>
	/// Base of the view models a ProgressView shows: Start begins the work, Progress runs from 0 to
	/// 100, and Complete or Incomplete ends it (Message says why it did not complete).
	/// </summary>
	public abstract class ProgressViewModel : INotifyPropertyChanged
	{
		private int _progress;
		private bool _complete;
		private bool _incomplete;
		private string _message;

		public event PropertyChangedEventHandler PropertyChanged;

		public int Progress
		{
			get { return _progress; }
			set { _progress = value; NotifyPropertyChanged("Progress"); }
		}

		public bool Complete
		{
			get { return _complete; }
			set { _complete = value; NotifyPropertyChanged("Complete"); }
		}

		public bool Incomplete
		{
			get { return _incomplete; }
			set { _incomplete = value; NotifyPropertyChanged("Incomplete"); }
		}

		public string Message
		{
			get { return _message; }
			set { _message = value; NotifyPropertyChanged("Message"); }
		}

		public abstract void Start();

		protected void NotifyPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
