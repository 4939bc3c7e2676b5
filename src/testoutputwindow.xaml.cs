/*
 * Window that shows a given text under a given title at a given size in pixels. Its Close button
 * shuts the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxraTro
{
	/// <summary>
	/// Interaction logic for TestOutputWindow.xaml
	/// </summary>
	public partial class TestOutputWindow : Window
	{
		string sOutput = "";

		public TestOutputWindow(string sTitle, int width, int height, string sInput)
		{
			InitializeComponent();
			Title = sTitle;
			// The input is kept in sOutput and shown in tbOutput.
			sOutput = sInput;
			tbOutput.Text = sOutput;
			this.Height = height;
			this.Width = width;
		}

		private void Close_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
