using System.Collections.Generic;
using System.Windows.Controls;

namespace IxraTro
{
	/// <summary>
	/// One row of combo boxes that together write one line "Fn -P1 v1 -P2 v2", one combo box per
	/// parameter.
	/// </summary>
	public class ComboBoxGroup
	{
		public string CmbFunctionName { get; set; }
		public int WhichMainArgFirst { get; set; }
		public bool BoolTF { get; set; }
		public bool BoolWroteOppositeComment { get; set; }
		public List<ComboBox> LstCmb1 { get; set; }
		public List<string> LstStrMainArg { get; set; }

		public ComboBoxGroup() { }
		public ComboBoxGroup(string cmbFunctionName, int whichMainArgFirst, bool boolTF, bool boolWroteOppositeComment, List<ComboBox> lstCmb1, List<string> lstStrMainArg)
		{
			this.CmbFunctionName = cmbFunctionName;
			this.WhichMainArgFirst = whichMainArgFirst;
			this.BoolTF = boolTF;
			this.BoolWroteOppositeComment = boolWroteOppositeComment;
			this.LstCmb1 = lstCmb1;
			this.LstStrMainArg = lstStrMainArg;
		}
	}
}
