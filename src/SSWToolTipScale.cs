/*
 * Tooltip-scale choice. Its handler stores this instance in MainWindow and then calls
 * ToolTipScaleUI.
 */
using System;
using System.Windows;

namespace IxraTro
{
	public class SSWToolTipScale
	{
		public string Header { get; set; }

		public SSWToolTipScale() { }
		public SSWToolTipScale(string header) => this.Header = header;

		public void ToolTipScaleFunction(object sender, EventArgs e)
		{
			MainWindow.currentSSWToolTipScale = this;
			((MainWindow)Application.Current.MainWindow).ToolTipScaleUI();
		}
	}
}
