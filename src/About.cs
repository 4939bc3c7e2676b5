using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;

namespace IxraTro
{
	public partial class About : Window
	{
		/// <summary>
		/// Read once when the dialog is created and parsed later as a percentage.
		/// </summary>
		private string sScaleSelected = MainWindow.sScaleSelected;

		public About(string aboutTitle)
		{
			InitializeComponent();

			// A leading underscore is dropped from the title, so the caller must pass at least one
			// character.
			if (aboutTitle.Substring(0, 1) == "_")
				this.Title = aboutTitle.Substring(1);
			else
				this.Title = aboutTitle;

			var fullPath = Assembly.GetEntryAssembly().Location;
			FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(fullPath);
			string sIfExistsLegalCopyright = myFileVersionInfo.LegalCopyright;
			// The text up to and including "©" is kept; without "©", IndexOf gives -1, so this is
			// empty and the holder below is the whole string.
			string copyright = sIfExistsLegalCopyright.Substring(0, sIfExistsLegalCopyright.IndexOf("©") + 1);
			string copyrightHolder = sIfExistsLegalCopyright.Substring(sIfExistsLegalCopyright.IndexOf("©") + 1);
			string szCopyrightYears = copyright + " 2026 -" + copyrightHolder;
			tbCopyright.Text = szCopyrightYears;

			// With HeightAdjustInPixels "20" and scale "150", the height is (200 + 20) * 1.5 = 330
			// and the width is 270 * 1.5 = 405.
			this.Height = (200 + double.Parse(MainWindow.currentSSWWindowScale.HeightAdjustInPixels)) * (double.Parse(sScaleSelected) / 100);
			this.Width = 270 * (double.Parse(sScaleSelected) / 100);
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			Process.Start("explorer.exe", e.Uri.ToString());
		}
	}
}
