/*
 * Window bound to a ProgressViewModel. On load it starts the view model's work. It follows the
 * view model's property changes, closing on Complete or Incomplete and mirroring Progress into the
 * bar and text.
 */
using System;
using System.Windows;

namespace alnevan.launch
{
    /// <summary>
    /// Interaction logic for ProgressView.xaml
    /// </summary>
    public partial class ProgressView : Window
    {
		public ProgressView()
		{
			InitializeComponent();

			Loaded += ProgressView_Loaded;

			DataContextChanged += ProgressView_DataContextChanged;
		}

        private void ProgressView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (e.NewValue as ProgressViewModel).PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Dispatcher.Invoke runs the handler on the window's thread, whichever thread raised
            // the event.
            this.Dispatcher.Invoke(() =>
            {
                if (e.PropertyName == "Complete" || e.PropertyName == "Incomplete")
                {
                    Close();
                }
                else if (e.PropertyName == "Progress")
                {
                    var viewModel = this.DataContext as ProgressViewModel;
                    progressBar.Value = viewModel.Progress;
                    progressText.Text = viewModel.Progress.ToString();
                }
            });
        }

        private void ProgressView_Loaded(object sender, RoutedEventArgs e)
		{
			(this.DataContext as ProgressViewModel).Start();
		}

		/// <summary>
		/// Sets the bar and text directly, without a view model, so it must be called on the
		/// window's thread.
		/// </summary>
		public void SetProgress(int progress)
		{
            progressBar.Value = progress;
            progressText.Text = progress.ToString();
		}
    }
}
