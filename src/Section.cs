/*
 * Holds one script region's text and controls, and turns that text into selection data.
 * MakeToolTipList and ListToDict parse "key: text" tooltip lines, and MakeLabelDict maps shown
 * label texts to those tooltips. MakeSelectDictList splits SelectString into all call lines and
 * the uncommented ones. MakeSelectDictsFromSelectList then reads the uncommented lines against the
 * composite controls MainWindow.MakeRow registered, adding the Tag strings those controls must
 * match. So the rows and FunctionNamesOnlyList must exist before reading, and ToolTipDict and
 * LabelToolTipDict must already exist when filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace IxraTro
{
	/// <summary>
	/// One region of the script: its markers, its text, its controls and the lists and
	/// dictionaries that reading, selecting and writing fill.
	/// </summary>
	public class Section
	{
		public string FindString { get; set; }
		public string SelectString { get; set; }
		public List<string> SelectList { get; set; }
		public string ToolTipString { get; set; }
		public List<string> ToolTipList { get; set; }
		public Dictionary<string, string> ToolTipDict { get; set; }
		public List<RadioButton> RadioButtons { get; set; }
		public List<ComboBox> ComboBoxes { get; set; }
		public List<Label> Labels { get; set; }
		public Dictionary<string, string> LabelToolTipDict { get; set; }
		public List<CheckBox> CheckBoxes { get; set; }
		public Dictionary<string, List<CheckBox>> DictStringListChk { get; set; }
		public Dictionary<string, List<string>> SDictStringListString { get; set; }
		public Dictionary<string, List<ComboBox>> DictStringListCmb { get; set; }
		public Dictionary<string, List<string>> SDictStringListStringCmb { get; set; }
		public Dictionary<string, List<CheckBox>> DictStringListChk2PESC { get; set; }
		public Dictionary<string, List<string>> SDictStringListString2PESC { get; set; }
		public List<string> AllFunctionsList { get; set; }
		public List<string> UncommentedSelectedList { get; set; }
		public List<string> CommentedUnselectedList { get; set; }
		public List<string> FunctionNamesOnlyList { get; set; }
		public List<string> SeparateToolTipFunctionsList { get; set; }
		public Dictionary<string, List<string>> SelectDictStringListStringSA { get; set; }
		public Dictionary<string, string> SelectDictStringStringUF { get; set; }
		public List<string> SelectListUF { get; set; }
		public List<ComboBoxGroup> ListCmbsUF { get; set; }
		public List<TextBoxTriple> ListTboxtboxtboxSA { get; set; }
		public List<DualComboBoxSetting> ListDualComboBoxSetting { get; set; }
		public List<Cmbtag> ListCmbtag { get; set; }
		public List<CheckComboBox> ListCmbchkPESC { get; set; }
		public List<string> SelectListPESC { get; set; }
		public List<string> SelectListSpecialFunctions { get; set; }
		public Dictionary<string, bool> DictStringBooleanSpecialFunctions { get; set; }
		public List<CmbRequired> ListCmbRequiredIA { get; set; }
		public List<Cmbchkalter> ListCmbchkalterODAU { get; set; }
		public List<Chkchkalter> ListChkchkalterUWPFAU { get; set; }
		public string EndString { get; set; }

		/// <summary>
		/// Leaves every property null. The lists and dictionaries that rows fill must be set before
		/// MainWindow.MakeRow adds to them.
		/// </summary>
		public Section() { }
		/// <summary>
		/// Stores each argument as given, replacing no null with an empty collection.
		/// </summary>
		public Section(string findString, string selectString, List<string> selectList, string toolTipString, List<string> toolTipList, Dictionary<string, string> toolTipDict, List<RadioButton> radioButtons, List<ComboBox> comboBoxes, List<Label> labels, Dictionary<string, string> labelToolTipDict, List<CheckBox> checkBoxes, Dictionary<string, List<CheckBox>> dictStringListChk, Dictionary<string, List<string>> sDictStringListString, Dictionary<string, List<ComboBox>> dictStringListCmb, Dictionary<string, List<string>> sDictStringListStringCmb, Dictionary<string, List<CheckBox>> dictStringListChk2PESC, Dictionary<string, List<string>> sDictStringListString2PESC, List<string> allFunctionsList, List<string> uncommentedSelectedList, List<string> commentedUnselectedList, List<string> functionNamesOnlyList, List<string> separateToolTipFunctionsList, Dictionary<string, List<string>> selectDictStringListStringSA, Dictionary<string, string> selectDictStringStringUF, List<string> selectListUF, List<ComboBoxGroup> listCmbsUF, List<TextBoxTriple> listTboxtboxtboxSA, List<DualComboBoxSetting> listDualComboBoxSetting, List<Cmbtag> listCmbtag, List<CheckComboBox> listCmbchkPESC, List<string> selectListPESC, List<string> selectListSpecialFunctions, Dictionary<string, bool> dictStringBooleanSpecialFunctions, List<CmbRequired> listCmbRequiredIA, List<Cmbchkalter> listCmbchkalterODAU, List<Chkchkalter> listChkchkalterUWPFAU, string endString)
		{
			this.FindString = findString;
			this.SelectString = selectString;
			this.SelectList = selectList;
			this.ToolTipString = toolTipString;
			this.ToolTipList = toolTipList;
			this.ToolTipDict = toolTipDict;
			this.RadioButtons = radioButtons;
			this.ComboBoxes = comboBoxes;
			this.Labels = labels;
			this.LabelToolTipDict = labelToolTipDict;
			this.CheckBoxes = checkBoxes;
			this.DictStringListChk = dictStringListChk;
			this.SDictStringListString = sDictStringListString;
			this.DictStringListCmb = dictStringListCmb;
			this.SDictStringListStringCmb = sDictStringListStringCmb;
			this.DictStringListChk2PESC = dictStringListChk2PESC;
			this.SDictStringListString2PESC = sDictStringListString2PESC;
			this.AllFunctionsList = allFunctionsList;
			this.UncommentedSelectedList = uncommentedSelectedList;
			this.CommentedUnselectedList = commentedUnselectedList;
			this.FunctionNamesOnlyList = functionNamesOnlyList;
			this.SeparateToolTipFunctionsList = separateToolTipFunctionsList;
			this.SelectDictStringListStringSA = selectDictStringListStringSA;
			this.SelectDictStringStringUF = selectDictStringStringUF;
			this.SelectListUF = selectListUF;
			this.ListCmbsUF = listCmbsUF;
			this.ListTboxtboxtboxSA = listTboxtboxtboxSA;
			this.ListDualComboBoxSetting = listDualComboBoxSetting;
			this.ListCmbtag = listCmbtag;
			this.ListCmbchkPESC = listCmbchkPESC;
			this.SelectListPESC = selectListPESC;
			this.SelectListSpecialFunctions = selectListSpecialFunctions;
			this.DictStringBooleanSpecialFunctions = dictStringBooleanSpecialFunctions;
			this.ListCmbRequiredIA = listCmbRequiredIA;
			this.ListCmbchkalterODAU = listCmbchkalterODAU;
			this.ListChkchkalterUWPFAU = listChkchkalterUWPFAU;
			this.EndString = endString;
		}

		/// <summary>
		/// One entry per non-empty line of ToolTipString ("key: text").
		/// </summary>
		public void MakeToolTipList()
		{
			ToolTipList = new List<string>();
			// Trimming drops a trailing "\r", so both "\n" and "\r\n" line ends give the same
			// entries, and blank lines are skipped.
			foreach (string line in ToolTipString.Split('\n'))
			{
				if (line.Trim() != "")
				{
					ToolTipList.Add(line.Trim());
				}
			}
		}

		/// <summary>
		/// Splits each entry at its first ": " into key and tooltip text.
		/// </summary>
		public void ListToDict()
		{
			foreach (string entry in ToolTipList)
			{
				// Only the first ": " splits, so "Foo: see: bar" gives key "Foo" and text "see:
				// bar".
				int separator = entry.IndexOf(": ");
				// Greater than zero skips entries without ": " and entries starting with it. A
				// repeated key keeps its last text.
				if (separator > 0)
				{
					ToolTipDict[entry.Substring(0, separator)] = entry.Substring(separator + 2);
				}
			}
		}

		/// <summary>
		/// Maps each label's text to the tooltip of the function in its DataContext.
		/// </summary>
		public void MakeLabelDict()
		{
			foreach (Label lbl in Labels)
			{
				// Takes the label's text from a TextBlock or its Content string. A label without
				// content is skipped.
				string text = lbl.Content is TextBlock textBlock ? textBlock.Text : lbl.Content?.ToString();
				string key = lbl.DataContext?.ToString();
				if (text != null && key != null && ToolTipDict.ContainsKey(key))
				{
					// Keyed by shown text, so two labels with the same text share one entry, the
					// last one winning.
					LabelToolTipDict[text] = ToolTipDict[key];
				}
			}
		}

		/// <summary>
		/// Reads SelectString: every call line of this section (commented or not, without its
		/// "#") goes into AllFunctionsList, the uncommented ones into SelectList.
		/// </summary>
		public void MakeSelectDictList()
		{
			// Both lists are rebuilt on each call, so reading again does not pile up earlier
			// lines.
			AllFunctionsList = new List<string>();
			SelectList = new List<string>();
			foreach (string line in SelectString.Split('\n'))
			{
				string trimmed = line.Trim();
				bool commented = trimmed.StartsWith("#");
				// TrimStart removes any number of "#", so "## Foo -Bar" gives body "Foo -Bar",
				// marked commented.
				string body = trimmed.TrimStart('#').Trim();
				// Lines whose first word is not one of this section's functions, such as comments
				// or other code, are dropped.
				if (body != "" && FunctionNamesOnlyList.Contains(body.Split(' ')[0]))
				{
					AllFunctionsList.Add(body);
					if (!commented)
					{
						SelectList.Add(body);
					}
				}
			}
			MakeSelectDictsFromSelectList();
		}

		/// <summary>
		/// Derives from the lines of SelectList what the composite controls select: the combo
		/// item and box of a combo-with-check line, the combo item and boxes of a combo-with-boxes
		/// line, the values of list lines, the "Fn -Param" pairs of groups and the entries of
		/// the set-association rows.
		/// </summary>
		public void MakeSelectDictsFromSelectList()
		{
			SDictStringListString = new Dictionary<string, List<string>>();
			SelectDictStringStringUF = new Dictionary<string, string>();
			SelectDictStringListStringSA = new Dictionary<string, List<string>>();
			// New entries are gathered here because adding to SelectList while enumerating it
			// would throw InvalidOperationException.
			List<string> extraSelectList = new List<string>();

			foreach (string line in SelectList)
			{
				string function = line.Split(' ')[0];
				string rest = line.Substring(function.Length).Trim();
				// A bare call has no arguments for a composite control to read.
				if (rest == "")
				{
					continue;
				}
				string firstArg = rest.Split(' ')[0];

				foreach (Cmbchkalter cmbchkalter in ListCmbchkalterODAU)
				{
					// Only lines with more than one argument word qualify. For "Fn -Install
					// -AllUsers", firstArg is "-Install" and "Fn -Install" is added, matching the
					// combo item Tag, followed by the Tag of its Chk1 box.
					if (function == cmbchkalter.CmbFunctionName && rest.Contains(" "))
					{
						extraSelectList.Add(function + " " + firstArg);
						extraSelectList.Add(cmbchkalter.Chk1.Tag.ToString());
					}
				}

				foreach (CheckComboBox checkComboBox in ListCmbchkPESC)
				{
					if (function == checkComboBox.CmbFunctionName && rest.Contains(" "))
					{
						extraSelectList.Add(function + " " + firstArg);
						// Values after the first argument are split at commas. "Fn -Enable A, B"
						// adds "Fn -Enable", "Fn -Enable A" and "Fn -Enable B", the Tags of the
						// combo item and value boxes.
						foreach (string value in rest.Substring(firstArg.Length).Split(','))
						{
							if (value.Trim() != "")
							{
								extraSelectList.Add(function + " " + firstArg + " " + value.Trim());
							}
						}
					}
				}

				if (DictStringListChk.ContainsKey(function))
				{
					// A later line for the same function replaces the list. Empty pieces are kept,
					// so a trailing comma adds "".
					SDictStringListString[function] = new List<string>();
					foreach (string value in rest.Split(','))
					{
						SDictStringListString[function].Add(value.Trim());
					}
				}

				foreach (ComboBoxGroup comboBoxGroup in ListCmbsUF)
				{
					if (function == comboBoxGroup.CmbFunctionName)
					{
						string[] words = rest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
						// Words are read in pairs. "Fn -A On -B Off" gives "Fn -A" to "On" and "Fn
						// -B" to "Off", and an unpaired last word is ignored.
						for (int i = 0; i + 1 < words.Length; i += 2)
						{
							SelectDictStringStringUF[function + " " + words[i]] = words[i + 1];
						}
					}
				}

				foreach (TextBoxTriple textBoxTriple in ListTboxtboxtboxSA)
				{
					if (function == textBoxTriple.TboxFunctionName)
					{
						// Split at the parameter names, not at spaces: a quoted path may hold spaces.
						string[] parameterNames = { "-" + textBoxTriple.Tbox1.Tag + " ", " -" + textBoxTriple.Tbox2.Tag + " ", " -" + textBoxTriple.Tbox3.Tag + " " };
						List<string> values = new List<string>();
						// Values are taken by position, not by name. For "-P1 "C:\a b.exe" -P2
						// .txt", the empty piece before "-P1 " is removed, leaving the quoted path
						// and ".txt".
						foreach (string value in rest.Split(parameterNames, StringSplitOptions.RemoveEmptyEntries))
						{
							values.Add(value.Trim());
						}
						// Only two or three values make an entry. The key counts across all of
						// this section's entries, as "Fn-1", "Fn-2".
						if (values.Count == 2 || values.Count == 3)
						{
							SelectDictStringListStringSA.Add(function + "-" + (SelectDictStringListStringSA.Count + 1), values);
						}
					}
				}
			}

			// Appended after the loop, so the added Tags sit behind the original lines, which stay
			// in SelectList.
			SelectList.AddRange(extraSelectList);
		}
	}
}
