using System.Collections.Generic;
using System.Windows.Controls;

namespace IxraTro
{
	/// <summary>
	/// A combo box without a skip item, one item per argument; an empty argument is the bare call.
	/// </summary>
	public class CmbRequired
	{
		public string CmbFunctionName { get; set; }
		public ComboBox Cmb1 { get; set; }
		public List<string> LstStrMainArg { get; set; }
		public List<bool> LstBoolCmb1 { get; set; }

		public CmbRequired() { }
		public CmbRequired(string cmbFunctionName, ComboBox cmb1, List<string> lstStrMainArg, List<bool> lstBoolCmb1)
		{
			this.CmbFunctionName = cmbFunctionName;
			this.Cmb1 = cmb1;
			this.LstStrMainArg = lstStrMainArg;
			this.LstBoolCmb1 = lstBoolCmb1;
		}
	}
}
