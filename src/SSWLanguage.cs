/*
 * Per-language settings holding a code, a folder and layout widths and heights stored as text.
 * LanguageFunction works as an event handler: it makes this instance MainWindow's current language
 * and then has the main window redo its tooltip scale, wrapper scale, tooltip tags and overall
 * scaling.
 */
using System;
using System.Windows;

namespace IxraTro
{
	public class SSWLanguage
	{
		public string Code { get; set; }
		public string Folder { get; set; }
		/// <summary>
		/// These pixel sizes are kept as strings, so whoever reads them has to parse them.
		/// </summary>
		public string WidthOfWrapperInPixels { get; set; }
		public string HeightOfWrapperInPixels { get; set; }
		public string WidthLabelInPixels { get; set; }
		public string WidthLabelContextTabInPixels { get; set; }
		public string WidthComboBoxInPixels { get; set; }
		public string WidthComboBoxSystemTabInPixels { get; set; }
		public string WidthComboBoxStartMenuTabInPixels { get; set; }

		public SSWLanguage() { }
		public SSWLanguage(string code, string folder, string widthOfWrapperInPixels, string heightOfWrapperInPixels, string widthLabelInPixels, string widthLabelContextTabInPixels, string widthComboBoxInPixels, string widthComboBoxSystemTabInPixels, string widthComboBoxStartMenuTabInPixels)
		{
			this.Code = code;
			this.Folder = folder;
			this.WidthOfWrapperInPixels = widthOfWrapperInPixels;
			this.HeightOfWrapperInPixels = heightOfWrapperInPixels;
			this.WidthLabelInPixels = widthLabelInPixels;
			this.WidthLabelContextTabInPixels = widthLabelContextTabInPixels;
			this.WidthComboBoxInPixels = widthComboBoxInPixels;
			this.WidthComboBoxSystemTabInPixels = widthComboBoxSystemTabInPixels;
			this.WidthComboBoxStartMenuTabInPixels = widthComboBoxStartMenuTabInPixels;
		}

		/// <summary>
		/// Fires the four MainWindow updates in a fixed order, after the shared static state has
		/// been changed.
		/// </summary>
		public void LanguageFunction(object sender, EventArgs e)
		{
			// The code is lowercased before it is stored, so later comparisons against OSLanguage
			// see the lowercase form.
			MainWindow.OSLanguage = this.Code.ToString().ToLower();
			MainWindow.currentSSWLanguage = this;
			((MainWindow)Application.Current.MainWindow).RevertBackToPreviousToolTipScale();
			((MainWindow)Application.Current.MainWindow).OnGoingWrapperWindowScale();
			((MainWindow)Application.Current.MainWindow).ChangeToolTipsTagsUIForCurrentLanguage();
			((MainWindow)Application.Current.MainWindow).GetCurrentScaleAndCreateCurrentScaleInNewLanguageAndScaleUI();
		}
	}
}
