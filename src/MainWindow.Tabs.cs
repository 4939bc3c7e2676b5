/*
 * Builds the tweak tabs at run time from the parsed functions JSON. MakeTabsFromFunctionsJson
 * walks the sections, and MakeRow turns each JSON entry of a section's region into a horizontal
 * row whose controls depend on the entry's Type. The Make helpers register every control both in
 * the section's own lists and in the window-wide listAll lists. The composite kinds also record
 * their controls in section lists, which Section later matches against script lines. Every control
 * carries a text key in Uid and the script text it stands for in Tag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region Tabs from the functions JSON

        /// <summary>
        /// Fills each tweak tab with one row per entry of arrayJSON whose Region is the tab's
        /// section. Every control keeps its text key in Uid; the texts themselves are set by
        /// ChangeToolTipsTagsUIForCurrentLanguage.
        /// </summary>
        private void MakeTabsFromFunctionsJson()
        {
            // The tab headers' images and text blocks join the window-wide lists, so later passes
            // over those lists reach them as well.
            listAllImages.AddRange(new Image[] { iConsoleOutput, iSearch, iInitialActions, iSystemProtection, iPrivacyTelemetry, iPersonalization, iOneDrive, iSystem, iWSL, iUWP, iGaming, iScheduledTasks, iDefenderSecurity, iContextMenu, iUpdatePolicies });
            listAllTextBlocks.AddRange(new TextBlock[] { tabTBConsoleOutput, tabTBSearch, tabTBInitialActions, tabTBSystemProtection, tabTBPrivacyTelemetry, tabTBUIPersonalization, tabTBOneDrive, tabTBSystem, tabTBWSL, tabTBUWP, tabTBGaming, tabTBScheduledTasks, tabTBDefenderSecurity, tabTBContextMenu, tabTBUpdatePolicies });
            // In the order of listSections
            StackPanel[] stackPanels = { spInitialActions, spSystemProtection, spPrivacyTelemetry, spUiPersonalization, spOneDrive, spSystem, spWSL, spUWPApps, spGaming, spScheduledTasks, spDefenderSecurity, spContextMenu, spUpdatePolicies };

            // listSections, listStringSectionsNames and stackPanels are matched by index, so a
            // fourteenth section would run past stackPanels and throw IndexOutOfRangeException.
            for (int i = 0; i < listSections.Count; i++)
            {
                Section sec = listSections[i];
                // FunctionNamesOnlyList is filled here, before any row exists, because
                // Section.MakeSelectDictList keeps only script lines whose first word is in this
                // list.
                sec.FunctionNamesOnlyList = ReturnAllFunctionNamesOnly(listStringSectionsNames[i], currentOSLTSCYear, windowsOSVersion);
                // arrayJSON is scanned once per section, so each tab's rows follow the entries'
                // order in the JSON.
                foreach (dynamic function in arrayJSON)
                {
                    if (function.Region.ToString() == listStringSectionsNames[i])
                    {
                        stackPanels[i].Children.Add(MakeRow(sec, function));
                        // AddSep runs after every row, keyed by the function name.
                        AddSep(function.Function.ToString(), stackPanels[i]);
                    }
                }
            }
        }

        /// <summary>
        /// One row of controls for one function, of the kind its Type names. Without a Type, two
        /// or more arguments make a combo box and fewer a check box.
        /// </summary>
        private StackPanel MakeRow(Section sec, dynamic function)
        {
            string functionName = function.Function.ToString();
            List<string> args = new List<string>();
            // Arg is required: enumerating a missing Arg throws, while a missing Values simply
            // leaves values empty.
            foreach (var arg in function.Arg)
            {
                args.Add(arg.ToString());
            }
            List<string> values = new List<string>();
            if (function.Values != null)
            {
                foreach (var value in function.Values)
                {
                    values.Add(value.ToString());
                }
            }
            // Without Type, for example Arg ["Enable", "Disable"] gives "ComboBox" and Arg
            // ["Enable"] gives "CheckBox".
            string type = function.Type != null ? function.Type.ToString() : (args.Count >= 2 ? "ComboBox" : "CheckBox");

            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4, 2, 4, 2) };
            // The check-box kinds show their text on the boxes themselves, so only the other kinds
            // get a leading label. An unknown Type matches no case and yields a row holding just
            // that label.
            if (type != "CheckBox" && type != "CheckBoxPair")
            {
                row.Children.Add(MakeLabel(sec, functionName));
            }

            switch (type)
            {
                case "CheckBox":
                    // Needs at least one argument. For Function "Foo" and Arg ["Enable"], the box
                    // gets Uid "Foo" and Tag "Foo -Enable".
                    row.Children.Add(MakeCheckBox(sec, functionName, functionName + " -" + args[0]));
                    break;
                case "ComboBox":
                    row.Children.Add(MakeComboBox(sec, functionName, args, true));
                    break;
                case "Required":
                    // No skip item, so one argument is always chosen. The flag list starts with
                    // one false per argument.
                    ComboBox requiredCmb = MakeComboBox(sec, functionName, args, false);
                    sec.ListCmbRequiredIA.Add(new CmbRequired(functionName, requiredCmb, args, new List<bool>(new bool[args.Count])));
                    row.Children.Add(requiredCmb);
                    break;
                case "CheckBoxList":
                    List<CheckBox> listChk = new List<CheckBox>();
                    foreach (string arg in args)
                    {
                        // List boxes are tagged "Fn arg" without a hyphen and show the argument as
                        // their text. They join listAllCheckBoxs but not sec.CheckBoxes.
                        listChk.Add(MakeValueCheckBox(functionName + " " + arg, arg));
                        listAllCheckBoxs.Add(listChk[listChk.Count - 1]);
                        row.Children.Add(listChk[listChk.Count - 1]);
                    }
                    // Section.MakeSelectDictsFromSelectList recognizes list lines by this key.
                    sec.DictStringListChk[functionName] = listChk;
                    sec.DictStringBooleanSpecialFunctions[functionName] = false;
                    break;
                case "ComboBoxCheckBox":
                    string function2 = function.Function2.ToString();
                    string function2Selects = function.Function2Selects.ToString();
                    // Function2 and Function2Selects must both be present. int.Parse throws unless
                    // the lookup yields a number.
                    ComboBox installCmb = MakeComboBox(sec, functionName, args, true);
                    CheckBox allUsersChk = MakeCheckBox(sec, function2, function2);
                    // Function2Selects is the combo index that the box selects; the skip item
                    // comes first, so the argument index is one less.
                    Cmbchkalter cmbchkalter = new Cmbchkalter(functionName, function2, function2Selects, int.Parse(dctStrStrItemLiteralToNumeric[function2Selects]) - 1, false, installCmb, allUsersChk, args, new List<bool>(new bool[args.Count]));
                    // Both controls share one Cmbchkalter, so each handler can reach the other
                    // control's state through its DataContext.
                    installCmb.DataContext = cmbchkalter;
                    allUsersChk.DataContext = cmbchkalter;
                    installCmb.SelectionChanged += CmbOneDrive_Click;
                    allUsersChk.Click += OneDriveForAllUsersChk_Click;
                    sec.ListCmbchkalterODAU.Add(cmbchkalter);
                    row.Children.Add(installCmb);
                    row.Children.Add(allUsersChk);
                    break;
                case "CheckBoxPair":
                    // Uid "Fn|Arg" gives each box its own text key, while Tag keeps the script
                    // form "Fn -Arg". The pair needs two arguments.
                    CheckBox chk1 = MakeCheckBox(sec, functionName + "|" + args[0], functionName + " -" + args[0]);
                    CheckBox chk2 = MakeCheckBox(sec, functionName + "|" + args[1], functionName + " -" + args[1]);
                    // The names are built from the function name with hyphens removed and then
                    // suffixed 1 or 2.
                    chk1.Name = RemoveAllHyphen(functionName) + "1";
                    chk2.Name = RemoveAllHyphen(functionName) + "2";
                    Chkchkalter chkchkalter = new Chkchkalter(functionName, functionName, false, false, chk1, chk2);
                    foreach (CheckBox chk in new CheckBox[] { chk1, chk2 })
                    {
                        chk.DataContext = chkchkalter;
                        chk.Click += ChkUWP_Click;
                        row.Children.Add(chk);
                    }
                    sec.ListChkchkalterUWPFAU.Add(chkchkalter);
                    break;
                case "ComboBoxGroup":
                    List<ComboBox> groupCmbs = new List<ComboBox>();
                    foreach (string parameter in args)
                    {
                        // One combo box per parameter, each holding the skip item plus one item
                        // per value. For "Set" with args ["A","B"] and values ["On","Off"], the
                        // first box gets Tags "Set -A On" and "Set -A Off".
                        ComboBox groupCmb = MakeComboBox(sec, functionName, new List<string>(), true);
                        foreach (string value in values)
                        {
                            groupCmb.Items.Add(new ComboBoxItem { Uid = parameter + "|" + value, Tag = functionName + " -" + parameter + " " + value });
                        }
                        groupCmbs.Add(groupCmb);
                        row.Children.Add(groupCmb);
                    }
                    // Section reads this group by its function name and turns "-A On" pairs in the
                    // script into SelectDictStringStringUF entries.
                    sec.ListCmbsUF.Add(new ComboBoxGroup(functionName, -1, false, false, groupCmbs, args));
                    break;
                case "ComboBoxCheckBoxes":
                    ComboBox mainCmb = MakeComboBox(sec, functionName, args, true);
                    row.Children.Add(mainCmb);
                    List<CheckBox> mainArgChk = new List<CheckBox>();
                    foreach (string value in values)
                    {
                        // Every value box uses args[0] in its Tag, whichever combo item is chosen.
                        // For example, "Fn -Enable A" for value "A".
                        mainArgChk.Add(MakeValueCheckBox(functionName + " -" + args[0] + " " + value, value));
                        row.Children.Add(mainArgChk[mainArgChk.Count - 1]);
                    }
                    // These value boxes are kept only in the section dictionary and the
                    // CheckComboBox, not in listAllCheckBoxs.
                    sec.DictStringListChk2PESC[functionName] = mainArgChk;
                    CheckComboBox checkComboBox = new CheckComboBox(functionName, mainCmb, mainArgChk, args, new List<bool>(new bool[args.Count]));
                    sec.ListCmbchkPESC.Add(checkComboBox);
                    listAllCmbchks.Add(checkComboBox);
                    break;
                case "TextBoxTriple":
                    // This row already holds the label, and the editor wraps it as its first line,
                    // so the editor panel is returned instead of the row.
                    return MakeSetAssociationRow(sec, functionName, args, row);
            }
            return row;
        }

        /// <summary>
        /// Uid is the text key and DataContext the function name, which Section.MakeLabelDict uses
        /// to find the label's tooltip.
        /// </summary>
        private Label MakeLabel(Section sec, string functionName)
        {
            Label lbl = new Label { Uid = functionName, DataContext = functionName };
            // The width comes from the current language as text and is read with double.Parse. The
            // context-menu tab has its own width.
            lbl.Width = double.Parse(sec == contextMenuSec ? currentSSWLanguage.WidthLabelContextTabInPixels : currentSSWLanguage.WidthLabelInPixels);
            sec.Labels.Add(lbl);
            listAllLabels.Add(lbl);
            return lbl;
        }

        private CheckBox MakeCheckBox(Section sec, string textKey, string tag)
        {
            // The box starts with empty Content. Its text arrives later through the Uid text key.
            CheckBox chk = MakeValueCheckBox(tag, "");
            chk.Uid = textKey;
            sec.CheckBoxes.Add(chk);
            listAllCheckBoxs.Add(chk);
            return chk;
        }

        /// <summary>
        /// A check box with this Tag and Content. List and value boxes pass their value, which
        /// stays their text in every language; MakeCheckBox passes none and sets a text key.
        /// </summary>
        private CheckBox MakeValueCheckBox(string tag, string content)
        {
            return new CheckBox { Tag = tag, Content = content, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };
        }

        /// <summary>
        /// A combo box with the skip item (if asked) and one item per argument, Tag "Fn -Arg", or
        /// "Fn" for the bare call "".
        /// </summary>
        private ComboBox MakeComboBox(Section sec, string functionName, List<string> args, bool withSkipItem)
        {
            ComboBox cmb = new ComboBox { Margin = new Thickness(4, 0, 4, 0) };
            // The System tab uses its own combo width, also parsed from the language's text.
            cmb.Width = double.Parse(sec == systemSec ? currentSSWLanguage.WidthComboBoxSystemTabInPixels : currentSSWLanguage.WidthComboBoxInPixels);
            // The skip item is item 0 when present, which is why Function2Selects indexes sit one
            // above argument indexes.
            if (withSkipItem)
            {
                cmb.Items.Add(new ComboBoxItem { Uid = sSkip, Tag = sSkip });
            }
            foreach (string arg in args)
            {
                // An empty argument stands for the bare call. For "X" with args ["", "Off"], the
                // Tags are "X" and "X -Off", and the first item's Uid is "X".
                cmb.Items.Add(new ComboBoxItem { Uid = arg == "" ? functionName : arg, Tag = arg == "" ? functionName : functionName + " -" + arg });
            }
            sec.ComboBoxes.Add(cmb);
            listAllComboBoxs.Add(cmb);
            return cmb;
        }

        /// <summary>
        /// The set-association editor: a name combo box, the three parameter boxes (their Tags are
        /// the parameter names), the icon index and the Program, Icon, Save, + and - buttons.
        /// </summary>
        private StackPanel MakeSetAssociationRow(Section sec, string functionName, List<string> args, StackPanel firstLine)
        {
            // Used as the save button's left margin, so the button lines up after the label
            // column.
            double labelWidth = double.Parse(currentSSWLanguage.WidthLabelInPixels);
            ComboBox nameCmb = new ComboBox { Width = double.Parse(currentSSWLanguage.WidthComboBoxSystemTabInPixels), Margin = new Thickness(4, 0, 4, 0) };
            ComboBox iconIndexCmb = new ComboBox { Width = 50, Margin = new Thickness(4, 0, 4, 0) };
            // The icon index box offers indexes 0 through 19.
            for (int i = 0; i < 20; i++)
            {
                iconIndexCmb.Items.Add(i);
            }
            // args must hold three names. Section splits set-association lines at these Tags, so
            // they must be the script's parameter names.
            TextBox programTbox = new TextBox { Tag = args[0], Width = 300, Margin = new Thickness(4, 0, 4, 0) };
            TextBox extensionTbox = new TextBox { Tag = args[1], Width = 60, Margin = new Thickness(4, 0, 4, 0) };
            TextBox iconTbox = new TextBox { Tag = args[2], Width = 300, Margin = new Thickness(4, 0, 4, 0) };
            Button programBtn = new Button { Uid = "SetAssociationProgram" };
            Button iconBtn = new Button { Uid = "SetAssociationIcon" };
            Button saveBtn = new Button { Uid = "SetAssociationSave", Tag = "btnSave", Margin = new Thickness(labelWidth, 0, 0, 0), HorizontalAlignment = HorizontalAlignment.Left };
            Button plusBtn = new Button { Content = "+", Width = 24, Margin = new Thickness(4, 0, 0, 0) };
            Button minusBtn = new Button { Content = "−", Width = 24, Margin = new Thickness(4, 0, 0, 0) };
            nameCmb.SelectionChanged += CmbSetAssociation_SelectedIndexChanged;
            iconIndexCmb.SelectionChanged += CmbIcoSetAssociation_SelectionChanged;
            programBtn.Click += BtnProgramPathSetAssociationOpenFileDialog;
            iconBtn.Click += BtnIcoSetAssociationOpenFileDialog;
            saveBtn.Click += BtnSaveSetAssociation_Click;
            plusBtn.Click += BtnPlusSetAssociation_Click;
            minusBtn.Click += BtnMinusSetAssociation_Click;

            List<Button> buttons = new List<Button> { programBtn, iconBtn, saveBtn, plusBtn, minusBtn };
            TextBoxTriple textBoxTriple = new TextBoxTriple(functionName, 0, false, nameCmb, programTbox, extensionTbox, iconTbox, iconIndexCmb, buttons);
            sec.ListTboxtboxtboxSA.Add(textBoxTriple);
            listAllComboBoxs.AddRange(new ComboBox[] { nameCmb, iconIndexCmb });
            listAllTextBoxs.AddRange(new TextBox[] { programTbox, extensionTbox, iconTbox });
            listAllButtons.AddRange(buttons);

            // These controls join the first line after the label MakeRow already put there.
            foreach (UIElement element in new UIElement[] { nameCmb, extensionTbox, plusBtn, minusBtn })
            {
                firstLine.Children.Add(element);
            }
            StackPanel programLine = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4, 2, 4, 2) };
            programLine.Children.Add(programBtn);
            programLine.Children.Add(programTbox);
            StackPanel iconLine = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4, 2, 4, 2) };
            iconLine.Children.Add(iconBtn);
            iconLine.Children.Add(iconTbox);
            iconLine.Children.Add(iconIndexCmb);
            // Every handler reads the TextBoxTriple from its control's inherited DataContext.
            StackPanel setAssociation = new StackPanel { DataContext = textBoxTriple };
            // Every handler reads the TextBoxTriple through the DataContext that all four lines
            // inherit.
            foreach (UIElement element in new UIElement[] { firstLine, programLine, iconLine, saveBtn })
            {
                setAssociation.Children.Add(element);
            }
            return setAssociation;
        }

        #endregion
    }
}
