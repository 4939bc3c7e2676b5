/*
 * Window-scale choice. Its handler makes this instance MainWindow's current window scale and then
 * calls ScaleUI.
 */
using System;
using System.Windows;

namespace IxraTro
{
	public class SSWWindowScale
	{
		public string Code { get; set; }
		public string Header { get; set; }
		/// <summary>
		/// Stored as text. About parses it with double.Parse and adds it to the base height.
		/// </summary>
		public string HeightAdjustInPixels { get; set; }

		public SSWWindowScale() { }
		public SSWWindowScale(string code, string header, string heightAdjustInPixels)
		{
			this.Code = code;
			this.Header = header;
			this.HeightAdjustInPixels = heightAdjustInPixels;
		}

		public void WindowScaleFunction(object sender, EventArgs e)
		{
			MainWindow.currentSSWWindowScale = this;
			((MainWindow)Application.Current.MainWindow).ScaleUI();
		}
	}
}
