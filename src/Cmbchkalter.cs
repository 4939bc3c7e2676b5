using System.Collections.Generic;
using System.Windows.Controls;

namespace IxraTro
{
	/// <summary>
	/// A combo box and a check box that writes the install argument of the combo box together with
	/// its own argument.
	/// </summary>
	public class Cmbchkalter
	{
		public string CmbFunctionName { get; set; }
		public string ChkFunctionName { get; set; }
		public string Function2Selects { get; set; }
		public int IndexOfInstall { get; set; }
		public bool BoolChk1 { get; set; }
		public ComboBox Cmb1 { get; set; }
		public CheckBox Chk1 { get; set; }
		public List<string> LstStrMainArg { get; set; }
		public List<bool> LstBoolCmb1 { get; set; }

		public Cmbchkalter() { }
		public Cmbchkalter(string cmbFunctionName, string chkFunctionName, string function2Selects, int indexOfInstall, bool boolChk1, ComboBox cmb1, CheckBox chk1, List<string> lstStrMainArg, List<bool> lstBoolCmb1)
		{
			this.CmbFunctionName = cmbFunctionName;
			this.ChkFunctionName = chkFunctionName;
			this.Function2Selects = function2Selects;
			this.IndexOfInstall = indexOfInstall;
			this.BoolChk1 = boolChk1;
			this.Cmb1 = cmb1;
			this.Chk1 = chk1;
			this.LstStrMainArg = lstStrMainArg;
			this.LstBoolCmb1 = lstBoolCmb1;
		}
	}
}
