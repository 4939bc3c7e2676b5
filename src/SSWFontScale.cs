/*
 * Font-scale menu choice. Its handler makes this instance MainWindow's current font scale and then
 * calls FontScaleUI.
 */
using System;
using System.Windows;

namespace IxraTro
{
	public class SSWFontScale
	{
		public string Header { get; set; }
		public string LabelWidth { get; set; }

		public SSWFontScale() { }
		public SSWFontScale(string header, string labelWidth)
		{
			this.Header = header;
			this.LabelWidth = labelWidth;
		}

		public void FontScaleFunction(object sender, EventArgs e)
		{
			// This is set before FontScaleUI runs, so the update reads this instance.
			MainWindow.currentSSWFontScale = this;
			((MainWindow)Application.Current.MainWindow).FontScaleUI();
		}
	}
}
