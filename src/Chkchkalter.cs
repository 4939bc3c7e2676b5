/*
 * Holds two check boxes together with a name string and a bool for each; its values come only from
 * the setters or from the six-argument constructor, which copies every argument unchanged.
 */
using System.Windows.Controls;

namespace IxraTro
{
	/// <summary>
	/// Two check boxes of which at most one stays checked.
	/// </summary>
	public class Chkchkalter
	{
		public string Chk1FunctionName { get; set; }
		public string Chk2FunctionName { get; set; }
		public bool BoolChk1 { get; set; }
		public bool BoolChk2 { get; set; }
		public CheckBox Chk1 { get; set; }
		public CheckBox Chk2 { get; set; }

		public Chkchkalter() { }
		public Chkchkalter(string chk1FunctionName, string chk2FunctionName, bool boolChk1, bool boolChk2, CheckBox chk1, CheckBox chk2)
		{
			this.Chk1FunctionName = chk1FunctionName;
			this.Chk2FunctionName = chk2FunctionName;
			this.BoolChk1 = boolChk1;
			this.BoolChk2 = boolChk2;
			this.Chk1 = chk1;
			this.Chk2 = chk2;
		}
	}
}
