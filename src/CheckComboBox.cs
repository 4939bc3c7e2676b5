using System.Collections.Generic;
using System.Windows.Controls;

namespace IxraTro
{
	/// <summary>
	/// A combo box whose first argument also writes the checked boxes after it: "Fn -A x, y".
	/// </summary>
	public class CheckComboBox
	{
		public string CmbFunctionName { get; set; }
		public ComboBox MainCmb { get; set; }
		public List<CheckBox> LstChk { get; set; }
		public List<string> LstStrMainArg { get; set; }
		public List<bool> LstBoolMainCmb { get; set; }

		public CheckComboBox() { }
		public CheckComboBox(string cmbFunctionName, ComboBox mainCmb, List<CheckBox> lstChk, List<string> lstStrMainArg, List<bool> lstBoolMainCmb)
		{
			this.CmbFunctionName = cmbFunctionName;
			this.MainCmb = mainCmb;
			this.LstChk = lstChk;
			this.LstStrMainArg = lstStrMainArg;
			this.LstBoolMainCmb = lstBoolMainCmb;
		}
	}
}
