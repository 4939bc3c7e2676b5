/*
 * Plain data holder with no behaviour of its own. It groups a name, a count and a flag with a
 * combo box, three text boxes, a second combo box and a list of buttons, so that callers can pass
 * the set of controls as one object.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace IxraTro
{
	public class TextBoxTriple
	{
		public string TboxFunctionName { get; set; }
		public int CountTboxInt { get; set; }
		public bool BoolTF { get; set; }
		public ComboBox CmbTboxTboxTbox1 { get; set; }
		public TextBox Tbox1 { get; set; }
		public TextBox Tbox2 { get; set; }
		public TextBox Tbox3 { get; set; }
		public ComboBox SecondComboBox { get; set; }
		public List<Button> ListBtns { get; set; }

		public TextBoxTriple() { }
		/// <summary>
		/// Every argument is stored as given, with no checks, so null controls or a null button
		/// list stay null.
		/// </summary>
		public TextBoxTriple(string tboxFunctionName, int countTboxInt, bool boolTF, ComboBox cmbTboxTboxTbox1, TextBox tbox1, TextBox tbox2, TextBox tbox3, ComboBox secondComboBox, List<Button> listBtns)
		{
			this.TboxFunctionName = tboxFunctionName;
			this.CountTboxInt = countTboxInt;
			this.BoolTF = boolTF;
			this.CmbTboxTboxTbox1 = cmbTboxTboxTbox1;
			this.Tbox1 = tbox1;
			this.Tbox2 = tbox2;
			this.Tbox3 = tbox3;
			this.SecondComboBox = secondComboBox;
			this.ListBtns = listBtns;
		}
	}
}
