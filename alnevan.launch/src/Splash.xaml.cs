using System.Windows;

namespace alnevan.launch
{
	/// <summary>
	/// The download progress window App shows; App pushes each progress value through SetProgress.
	/// </summary>
	public partial class Splash : Window
	{
		public Splash()
		{
			InitializeComponent();
		}

		public void SetProgress(int progress)
		{
			progressBar.Value = progress;
			progressText.Text = progress.ToString();
		}
	}
}
