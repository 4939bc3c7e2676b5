/*
 * Turns the state of the window's controls into script text, one region of a section at a time.
 * CreateOutputByRegion walks the section's lines in order and checks each one against the
 * section's control groups and against the selected and commented line lists. It then writes the
 * line as active text, as a "# " comment, or rebuilt from the controls, with an optional "# " note
 * taken from dict. The Output helpers render single kinds of control into lines, and two of them
 * are called from CreateOutputByRegion to rebuild lines. Per-group flags on each section record
 * what has been written; FalseAllVariablesBooleanForOutput resets them together and has to run
 * before each new pass, or groups written in the previous pass stay marked. The click handlers
 * keep paired check boxes and combo boxes in step.
 */
using System;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;

namespace IxraTro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow
    {
        #region GenerateOutputByRegion

        /// <summary>
        /// Builds one region's text: the region line and a blank line, then one block per afl
        /// entry, then endregion and three newlines. For each trimmed afl line, the group passes
        /// below look in usl (the lines to write active) for entries of a control group named in
        /// that line. Each write happens at most once per group flag. A line found verbatim in usl
        /// and owned by no group is then written as is. A line found in cusl is written as a "# "
        /// comment unless its group's flag shows the active form was written. The flags set here
        /// persist on sec between calls.
        /// </summary>
        string CreateOutputByRegion(Section sec, string region, string endregion, List<string> afl, List<string> usl, List<string> cusl, Dictionary<string, string> dict)
        {
            // Initialize output string
            string sectionOutput = "";

            // Append the region
            sectionOutput += region + "\n\n";

            // Get the output
            foreach (var sLine in afl)
            {
                // Trimmed so that whitespace around an afl line does not break the comparisons
                // below; usl and cusl entries are compared untrimmed.
                string line = sLine.Trim();

                // Iterate over the combination boxes
                for (int i = 0; i < sec.ListCmbRequiredIA.Count; i++)
                {
                    // Each argument j of a required group gives its own candidate: CmbFunctionName
                    // "Fn" with argument "On" gives "Fn -On". Unlike the later passes, this one
                    // needs the afl line and the usl entry to equal that text exactly.
                    for (int j = 0; j < sec.ListCmbRequiredIA[i].LstStrMainArg.Count; j++)
                    {
                        // Construct the function name
                        string functionName = sec.ListCmbRequiredIA[i].CmbFunctionName + " -" +
                            sec.ListCmbRequiredIA[i].LstStrMainArg[j];

                        // If the argument is blank, remove "- "
                        if (sec.ListCmbRequiredIA[i].LstStrMainArg[j] == "")
                        {
                            // An empty argument stands for the bare function, so "Fn" with
                            // argument "" matches the line "Fn" rather than "Fn -".
                            functionName = sec.ListCmbRequiredIA[i].CmbFunctionName;
                        }

                        // If a line in the file contains the combination box's service,
                        if (line == functionName)
                        {
                            if (usl.Count > 0)
                            {
                                for (int l = 0; l < usl.Count; l++)
                                {
                                    // And the argument contains atleast one item in the combination box
                                    if (usl[l] == functionName)
                                    {
                                        // LstBoolCmb1[j] stops a second write of the same argument
                                        // in this pass, and the break leaves the usl scan after
                                        // the first write.
                                        if ((usl[l] == functionName) && !sec.ListCmbRequiredIA[i].LstBoolCmb1[j])
                                        {
                                            if (dict.ContainsKey(functionName))
                                            {
                                                // Append the comment from the dictionary
                                                sectionOutput +=
                                                    "# " + dict[functionName] + "\n";
                                            }
                                            // Request to add the service function name with combobox item argument
                                            sectionOutput += usl[l] + "\n";

                                            // The cusl pass reads this flag to suppress the
                                            // commented copy of a line whose argument was already
                                            // written.
                                            sec.ListCmbRequiredIA[i].LstBoolCmb1[j] = true;

                                            break;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                // Iterate over the combo box and check boxes
                foreach (var cmbchkalter in sec.ListCmbchkalterODAU)
                {
                    // Groups of a combo box with an install check box. The afl line only has to
                    // contain the function name, and usl entries equal to the bare name are
                    // skipped here.
                    string function = cmbchkalter.CmbFunctionName;

                    // If a line in the file contains the combination box's service,
                    if (line.Contains(function))
                    {
                        if (usl.Count > 0)
                        {
                            for (int l = 0; l < usl.Count; l++)
                            {
                                // And the argument contains atleast one item in the combination box
                                if (usl[l].Contains(function))
                                {
                                    if ((usl[l].Contains(function)) && usl[l] != function)
                                    {
                                        string check = cmbchkalter.ChkFunctionName;
                                        // out2 is ChkFunctionName from its first space on, so "Fn
                                        // -AllUsers" gives " -AllUsers". ChkFunctionName has to
                                        // contain a space, because IndexOf returns -1 otherwise
                                        // and Substring then throws.
                                        string out2 = check.Substring(check.IndexOf(" "));
                                        // Combined line for a ticked install box: function "Fn",
                                        // install argument "Install" and out2 " -AllUsers" give
                                        // "Fn -Install -AllUsers". OutputComboBoxCheckBoxAlter
                                        // builds the same text.
                                        check = function + " -" + cmbchkalter.LstStrMainArg[cmbchkalter.IndexOfInstall] + out2;
                                        if (usl[l].Contains(check))
                                        {
                                            // The note is looked up under ChkFunctionName, not
                                            // under the combined text, and the write ends in a
                                            // blank line. BoolChk1 then stops any other usl entry
                                            // from writing the combined form again.
                                            if (!cmbchkalter.BoolChk1)
                                            {
                                                if (dict.ContainsKey(cmbchkalter.ChkFunctionName))
                                                {
                                                    // Append the comment from the dictionary
                                                    sectionOutput +=
                                                        "# " + dict[cmbchkalter.ChkFunctionName] + "\n";
                                                }

                                                // Request to add the service function name with combobox item argument
                                                sectionOutput += usl[l] + "\n\n";

                                                cmbchkalter.BoolChk1 = true;
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise each argument whose text appears anywhere
                                            // in the usl entry and has not been written yet writes
                                            // the entry. Matching here is by Contains, not by
                                            // equality.
                                            for (int k = 0; k < cmbchkalter.LstStrMainArg.Count; k++)
                                            {
                                                if (usl[l].Contains(cmbchkalter.LstStrMainArg[k]) && !cmbchkalter.LstBoolCmb1[k])
                                                {
                                                    string valueToCheck = function + " -" + cmbchkalter.LstStrMainArg[k];

                                                    if (dict.ContainsKey(valueToCheck))
                                                    {
                                                        // Append the comment from the dictionary
                                                        sectionOutput += "# " + dict[valueToCheck] + "\n";
                                                    }
                                                    else
                                                    {
                                                        // Otherwise use the comment of the following argument
                                                        if ((k + 1) != cmbchkalter.LstStrMainArg.Count)
                                                        {
                                                            // When "Fn -Arg_k" has no note, the note of the next
                                                            // argument is used instead, so a missing "Fn -A"
                                                            // takes the note of "Fn -B". The last argument has
                                                            // no next one and is written without a note.
                                                            if (dict.ContainsKey(function + " -" + cmbchkalter.LstStrMainArg[k + 1]))
                                                            {
                                                                // Append the comment from the dictionary
                                                                sectionOutput += "# " + dict[function + " -" + cmbchkalter.LstStrMainArg[k + 1]] + "\n";
                                                            }
                                                        }
                                                    }

                                                    // Request to add the service function name with combobox item argument
                                                    sectionOutput += usl[l] + "\n\n";

                                                    // Marks argument k as written; the cusl pass reads
                                                    // it for exact "Fn -Arg" lines.
                                                    cmbchkalter.LstBoolCmb1[k] = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Iterate over the duplicate combination boxes
                foreach (var cmbs in sec.ListCmbsUF)
                {
                    // Groups of several combo boxes that share one function name and write a
                    // single line. The group is written once, guarded by BoolTF, and only for a
                    // usl entry that carries more than the bare name.
                    string function = cmbs.CmbFunctionName;

                    // If a line in the file contains the combination box's service,
                    if (line.Contains(function))
                    {
                        if (usl.Count > 0)
                        {
                            for (int l = 0; l < usl.Count; l++)
                            {
                                // And the argument contains atleast one item in the combination box
                                if (usl[l].Contains(function))
                                {
                                    if ((usl[l].Contains(function)) && !cmbs.BoolTF && usl[l] != function)
                                    {
                                        for (int k = 0; k < cmbs.LstStrMainArg.Count; k++)
                                        {
                                            if (usl[l].Contains(cmbs.LstStrMainArg[k]))
                                            {
                                                // Take the function name together with its first argument
                                                string selectedLine = usl[l];
                                                // Finds the third space, so leadingPart keeps only the
                                                // function name and its leading argument with its
                                                // value. For "Fn -A x -B y" the spaces are at 2, 5
                                                // and 7, giving "Fn -A x". When no further space is
                                                // found, iSp2 is -1 and the whole line minus its
                                                // last character is used.
                                                int iSp = selectedLine.IndexOf(' ');
                                                // With only one space, as in "Fn -A", this second
                                                // search returns -1. iSp2 then finds the first space
                                                // again and leadingPart is just "Fn", so the
                                                // argument check below fails unless the function
                                                // name itself contains the argument text.
                                                iSp = selectedLine.IndexOf(' ', iSp + 1);
                                                int iSp2 = selectedLine.IndexOf(' ', iSp + 1);
                                                string leadingPart = "";
                                                if (iSp2 != -1)
                                                {
                                                    leadingPart = selectedLine.Substring(0, iSp2);
                                                }
                                                else
                                                {
                                                    leadingPart = selectedLine.Substring(0, selectedLine.Length - 1);
                                                }

                                                if (leadingPart.Contains(cmbs.LstStrMainArg[k]))
                                                {
                                                    // WhichMainArgFirst records which argument leads the
                                                    // entry, even when no note exists below. The cusl
                                                    // pass uses it to find the commented line with the
                                                    // same leading argument.
                                                    cmbs.WhichMainArgFirst = k;
                                                    string argumentKey = function + " -" + cmbs.LstStrMainArg[k];
                                                    // Nothing is written for this group unless dict has
                                                    // an entry for argumentKey. In that case BoolTF stays
                                                    // false and a later usl line may still claim the
                                                    // group.
                                                    if (dict.ContainsKey(argumentKey))
                                                    {
                                                        // Append the comment from the dictionary
                                                        sectionOutput +=
                                                            "# " + dict[argumentKey] + "\n";

                                                        // Request to add the service function name with combobox item argument
                                                        sectionOutput += usl[l] + "\n\n";

                                                        // BoolTF marks the whole group as written. The plain
                                                        // pass then treats its lines as owned, and the cusl
                                                        // pass compares lines against the leading argument.
                                                        cmbs.BoolTF = true;

                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Iterate over the special functions
                var pairs = sec.DictStringBooleanSpecialFunctions;
                // ToArray iterates a snapshot, so the loop can assign values in
                // DictStringBooleanSpecialFunctions without enumerating the dictionary while it
                // changes. Keys are matched by Contains against both the afl line and the usl
                // entry.
                foreach (var kvp in pairs.ToArray())
                {
                    string checkKey = kvp.Key;

                    // If a line in the file contains the combination box's service,
                    if (line.Contains(checkKey))
                    {
                        if (usl.Count > 0)
                        {
                            for (int l = 0; l < usl.Count; l++)
                            {
                                // And the argument contains atleast one item in the combination box
                                if (usl[l].Contains(checkKey))
                                {
                                    // The flag is read live from the dictionary, so a key written
                                    // for one usl entry is not written again in this pass.
                                    if ((usl[l].Contains(checkKey)) && !sec.DictStringBooleanSpecialFunctions[checkKey])
                                    {
                                        if (dict.ContainsKey(checkKey))
                                        {
                                            // Append the comment from the dictionary
                                            sectionOutput +=
                                                "# " + dict[checkKey] + "\n";
                                        }
                                        // Request to add the service function name with combobox item argument
                                        sectionOutput += usl[l] + "\n";

                                        sec.DictStringBooleanSpecialFunctions[checkKey] = true;

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Iterate over the pairs check combobox
                for (int i = 0; i < sec.ListCmbchkPESC.Count; i++)
                {
                    for (int j = 0; j < sec.ListCmbchkPESC[i].LstStrMainArg.Count; j++)
                    {
                        // Pair groups give one candidate per argument, such as "Fn -On". The afl
                        // line and the usl entry only need to contain it.
                        string function = sec.ListCmbchkPESC[i].CmbFunctionName + " -" + sec.ListCmbchkPESC[i].LstStrMainArg[j];

                        // If a line in the file contains the combination box's service,
                        if (line.Contains(function))
                        {
                            if (usl.Count > 0)
                            {
                                for (int l = 0; l < usl.Count; l++)
                                {
                                    // And the argument contains atleast one item in the combination box
                                    if (usl[l].Contains(function))
                                    {
                                        // Only this pair's line is written. No box ticked gives no line:
                                        // nothing is written and the flag stays false, so the line stays
                                        // as a comment.
                                        string check = ConvertToList(OutputSCheckBoxPESC(systemSec, systemSec.ComboBoxes, systemSec.DictStringListChk2PESC)).Find(pescLine => pescLine.StartsWith(function)) ?? "";
                                        // check is rebuilt from systemSec's pair groups, whatever
                                        // sec is, and check is written instead of the usl entry,
                                        // so the line reflects the boxes ticked now. It is rebuilt
                                        // for every usl entry that contains the function.
                                        if ((usl[l].Contains(function)) && !sec.ListCmbchkPESC[i].LstBoolMainCmb[j] && check.Trim() != "")
                                        {
                                            if (dict.ContainsKey(function))
                                            {
                                                // Append the comment from the dictionary
                                                sectionOutput +=
                                                    "# " + dict[function] + "\n";
                                            }
                                            // Request to add the service function name with combobox item argument
                                            sectionOutput += check + "\n";

                                            // The cusl pass reads this flag, but only for argument
                                            // 0.
                                            sec.ListCmbchkPESC[i].LstBoolMainCmb[j] = true;

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // Iterate over the three textboxes
                for (int i = 0; i < sec.ListTboxtboxtboxSA.Count; i++)
                {
                    // Three-text-box groups are matched by TboxFunctionName and written once per
                    // group, guarded by BoolTF.
                    string function = sec.ListTboxtboxtboxSA[i].TboxFunctionName;

                    // If a line in the file contains the combination box's service,
                    if (line.Contains(function))
                    {
                        if (usl.Count > 0)
                        {
                            for (int l = 0; l < usl.Count; l++)
                            {
                                // And the argument contains atleast one item in the combination box
                                if (usl[l].Contains(function))
                                {
                                    if ((usl[l].Contains(function)) && !sec.ListTboxtboxtboxSA[i].BoolTF)
                                    {
                                        // check holds every association line of
                                        // sec.SelectDictStringListStringSA whose key prefix equals
                                        // function, each already ending in "\n", so no newline is
                                        // added here. An empty result writes nothing and leaves
                                        // BoolTF false.
                                        string check = OutputSetAssociationDictByFunction(sec, sec.SelectDictStringListStringSA, function);
                                        if(check != "")
                                        {
                                            if (dict.ContainsKey(function))
                                            {
                                                // Append the comment from the dictionary
                                                sectionOutput +=
                                                    "# " + dict[function] + "\n";
                                            }
                                            // Request to add the service function name with combobox item argument
                                            sectionOutput += check;

                                            sec.ListTboxtboxtboxSA[i].BoolTF = true;

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Iterate over the special functions
                foreach (var kvp in pairs.ToArray())
                {
                    // Second pass over the special functions. Its fresh snapshot is taken after
                    // the pass above, so kvp.Value is already true for keys written there and
                    // those keys are skipped. Unlike the first pass, the flag is read from the
                    // snapshot, not live.
                    string checkKey = kvp.Key;

                    // If a line in the file contains the combination box's service,
                    if (line.Contains(checkKey))
                    {
                        if (usl.Count > 0)
                        {
                            for (int l = 0; l < usl.Count; l++)
                            {
                                // And the argument contains atleast one item in the combination box
                                if (usl[l].Contains(checkKey))
                                {
                                    if ((usl[l].Contains(checkKey)) && !kvp.Value)
                                    {
                                        if (dict.ContainsKey(checkKey))
                                        {
                                            // Append the comment from the dictionary
                                            sectionOutput +=
                                                "# " + dict[checkKey] + "\n";
                                        }
                                        // Request to add the service function name with combobox item argument
                                        sectionOutput += usl[l] + "\n";

                                        sec.DictStringBooleanSpecialFunctions[checkKey] = true;

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Append the line output for the regular check and regular combination boxes
                if (usl.Contains(line))
                {
                    // Plain pass for lines found verbatim in usl. combinationBoxCheck becomes true
                    // when any group can own the line; the group passes above then decide whether
                    // it is written, and nothing is written here.
                    bool combinationBoxCheck = false;
                    for (int i = 0; i < sec.ListCmbRequiredIA.Count; i++)
                    {
                        for (int j = 0; j < sec.ListCmbRequiredIA[i].LstStrMainArg.Count; j++)
                        {
                            string functionName = sec.ListCmbRequiredIA[i].CmbFunctionName + " -" +
                                    sec.ListCmbRequiredIA[i].LstStrMainArg[j];
                            // If the argument is blank, remove "- "
                            if (sec.ListCmbRequiredIA[i].LstStrMainArg[j] == "")
                            {
                                functionName = sec.ListCmbRequiredIA[i].CmbFunctionName;
                            }
                            // If a line in the file contains the combination box's service,
                            if (line == functionName)
                            {
                                combinationBoxCheck = true;
                            }
                        }
                    }

                    // An install group owns a line holding any of its "Fn -Arg" forms or its check
                    // box function name, whether or not anything was written for it.
                    for (int i = 0; i < sec.ListCmbchkalterODAU.Count; i++)
                    {
                        for (int j = 0; j < sec.ListCmbchkalterODAU[i].LstStrMainArg.Count; j++)
                        {
                            if (line.Contains(sec.ListCmbchkalterODAU[i].CmbFunctionName + " -" + sec.ListCmbchkalterODAU[i].LstStrMainArg[j]))
                            {
                                combinationBoxCheck = true;
                            }
                        }
                    }

                    for (int i = 0; i < sec.ListCmbchkalterODAU.Count; i++)
                    {
                        if (line.Contains(sec.ListCmbchkalterODAU[i].ChkFunctionName))
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    // Combo groups count as owners only after BoolTF was set. So a usl line of a
                    // group that was not written above, for instance because dict had no note for
                    // its leading argument, can be written here as a plain line.
                    for (int i = 0; i < sec.ListCmbsUF.Count; i++)
                    {
                        if (line.Contains(sec.ListCmbsUF[i].CmbFunctionName) && sec.ListCmbsUF[i].BoolTF)
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    foreach (var kvp in pairs.ToArray())
                    {
                        string checkKey = kvp.Key;

                        if (line.Contains(checkKey))
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    // Pair groups own any line that contains their function name, with or without
                    // an argument.
                    foreach (var cmb in sec.ListCmbchkPESC)
                    {
                        if (line.Contains(cmb.CmbFunctionName))
                        {
                            combinationBoxCheck = true;
                        }
                    }
                    // Association lines are recognised through systemSec's dictionary, whatever
                    // sec is.
                    foreach (var cmb in systemSec.SelectDictStringListStringSA)
                    {
                        string value = cmb.Key.ToString();
                        // A key such as "Set-Association-2" yields "Set-Association". A key
                        // without "-" makes LastIndexOf return -1 and Substring throw.
                        value = value.Substring(0, value.LastIndexOf("-"));
                        if (line.Contains(value))
                        {
                            combinationBoxCheck = true;
                        }
                    }
                    foreach (var dcs in sec.DictStringBooleanSpecialFunctions)
                    {
                        if (line.Contains(dcs.Key))
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    // Append the comment from the dictionary and append the service function
                    if (!combinationBoxCheck)
                    {
                        // Only lines that no group claims reach here: an optional note from dict,
                        // then the line itself with one newline.
                        if (dict.ContainsKey(line))
                        {
                            // Append the comment from the dictionary
                            sectionOutput +=
                                "# " + dict[line] + "\n";
                        }
                        // Request to add the service function name 
                        sectionOutput += line + "\n";
                    }
                }

                // Commented pass for lines found verbatim in cusl. The line is written as "# "
                // text unless its group's flags show that the active form was already written.
                if (cusl.Contains(line))
                {
                    bool combinationBoxCheck = false;
                    for (int i = 0; i < sec.ListCmbRequiredIA.Count; i++)
                    {
                        for (int j = 0; j < sec.ListCmbRequiredIA[i].LstStrMainArg.Count; j++)
                        {
                            string functionName = sec.ListCmbRequiredIA[i].CmbFunctionName + " -" +
                                    sec.ListCmbRequiredIA[i].LstStrMainArg[j];
                            // If the argument is blank, remove "- "
                            if (sec.ListCmbRequiredIA[i].LstStrMainArg[j] == "")
                            {
                                functionName = sec.ListCmbRequiredIA[i].CmbFunctionName;
                            }

                            // If a line in the file contains the combination box's service,
                            if (line.Contains(functionName) && sec.ListCmbRequiredIA[i].LstBoolCmb1[j])
                            {
                                combinationBoxCheck = true;
                            }
                        }
                    }

                    for (int i = 0; i < sec.ListCmbchkalterODAU.Count; i++)
                    {
                        for (int j = 0; j < sec.ListCmbchkalterODAU[i].LstStrMainArg.Count; j++)
                        {
                            // An install group's argument line must equal "Fn -Arg" exactly, and
                            // that argument must have been written.
                            if (line == sec.ListCmbchkalterODAU[i].CmbFunctionName + " -" + sec.ListCmbchkalterODAU[i].LstStrMainArg[j] && sec.ListCmbchkalterODAU[i].LstBoolCmb1[j])
                            {
                                combinationBoxCheck = true;
                            }
                        }
                    }

                    for (int i = 0; i < sec.ListCmbchkalterODAU.Count; i++)
                    {
                        if (line.Contains(sec.ListCmbchkalterODAU[i].ChkFunctionName) && sec.ListCmbchkalterODAU[i].BoolChk1)
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    for (int i = 0; i < sec.ListCmbsUF.Count; i++)
                    {
                        bool opposite = false;
                        // For a written combo group, the first cusl line containing its leading
                        // argument is suppressed once and BoolWroteOppositeComment is set, so
                        // later lines of the group do not take this branch.
                        if (sec.ListCmbsUF[i].WhichMainArgFirst != -1 && line.Contains(sec.ListCmbsUF[i].CmbFunctionName) && sec.ListCmbsUF[i].BoolTF && !sec.ListCmbsUF[i].BoolWroteOppositeComment)
                        {
                            if (line.Contains(sec.ListCmbsUF[i].CmbFunctionName) && sec.ListCmbsUF[i].BoolTF && line.Contains(sec.ListCmbsUF[i].LstStrMainArg[sec.ListCmbsUF[i].WhichMainArgFirst]))
                            {
                                combinationBoxCheck = true;
                                opposite = true;
                            }
                        }
                        else if (line.Contains(sec.ListCmbsUF[i].CmbFunctionName) && sec.ListCmbsUF[i].BoolTF)
                        {
                            // This branch assigns false instead of leaving the flag alone, so it
                            // clears any owner found by the loops above for this line. Only the
                            // loops that follow can set it again.
                            combinationBoxCheck = false;
                        }

                        if (opposite)
                        {
                            sec.ListCmbsUF[i].BoolWroteOppositeComment = true;
                        }
                    }

                    foreach (var kvp in pairs.ToArray())
                    {
                        // Special keys count as owners here only once their value is true.
                        if (line.Contains(kvp.Key) && kvp.Value)
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    foreach (var cmb in sec.ListCmbchkPESC)
                    {
                        // Only argument 0 of each pair group is checked, which is the argument for
                        // which OutputSCheckBoxPESC adds the ticked boxes.
                        if (line.Contains(cmb.CmbFunctionName + " -" + cmb.LstStrMainArg[0]) && cmb.LstBoolMainCmb[0])
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    foreach (var tbox in sec.ListTboxtboxtboxSA)
                    {
                        // Text box groups count only once BoolTF is set, so an unwritten
                        // association line ends up commented.
                        if(line.Contains(tbox.TboxFunctionName) && tbox.BoolTF)
                        {
                            combinationBoxCheck = true;
                        }
                    }
                    foreach (var dcs in sec.DictStringBooleanSpecialFunctions)
                    {
                        if (line.Contains(dcs.Key) && dcs.Value)
                        {
                            combinationBoxCheck = true;
                        }
                    }

                    // Append the comment from the dictionary and append the service function
                    if (!combinationBoxCheck)
                    {
                        // If the comboboxalter didn't install, check for its install argument
                        bool installPrefix = false;
                        // An unowned line holding an install check box's function, whose box was
                        // not written, is replaced by the commented combined install line, such as
                        // "# Fn -Install -AllUsers". It follows the note for the original line,
                        // and the first such group wins.
                        for(int i = 0; i < sec.ListCmbchkalterODAU.Count; i++)
                        {
                            if (line.Contains(sec.ListCmbchkalterODAU[i].ChkFunctionName) && !sec.ListCmbchkalterODAU[i].BoolChk1) 
                            {
                                if (dict.ContainsKey(line))
                                {
                                    // Append the comment from the dictionary
                                    sectionOutput +=
                                        "# " + dict[line] + "\n";
                                }
                                // Request to add the service function name
                                sectionOutput += "# " + sec.ListCmbchkalterODAU[i].CmbFunctionName + " -" + sec.ListCmbchkalterODAU[i].LstStrMainArg[sec.ListCmbchkalterODAU[i].IndexOfInstall] + sec.ListCmbchkalterODAU[i].ChkFunctionName.Substring(sec.ListCmbchkalterODAU[i].ChkFunctionName.IndexOf(" ")) + "\n";
                                installPrefix = true;
                                break;
                            }
                        }

                        // Any other unowned line is written as "# " plus the line, after its note.
                        if (!installPrefix)
                        {
                            if (dict.ContainsKey(line))
                            {
                                // Append the comment from the dictionary
                                sectionOutput +=
                                    "# " + dict[line] + "\n";
                            }
                            // Request to add the service function name as a comment 
                            sectionOutput += "# " + line + "\n";
                        }
                    }
                }

                // Append a newline after pushing output
                if (sectionOutput.Substring(sectionOutput.Length - 2) == "\n\n")
                {
                    // Blocks that end in "\n\n" already leave a blank line, and Substring over the
                    // full length returns the same text, so nothing changes. An afl line that
                    // added nothing also lands here, because the text before it already ended in a
                    // blank line.
                    sectionOutput =
                    sectionOutput.Substring(0, sectionOutput.Length);
                }
                else
                {
                    // Every write above ends in "\n", so one more newline turns "Fn -On\n" into
                    // "Fn -On\n\n". After each afl line the text therefore ends in a blank line.
                    sectionOutput += "\n";
                }
            }

            // Append the region with another newline
            sectionOutput += endregion + "\n\n\n";

            return sectionOutput;
        }

        /// <summary>
        /// Renders each dictionary entry that has ticked boxes as its key, a space and the box
        /// contents joined by ", ", ending in Environment.NewLine; entries with nothing ticked give
        /// no line. Key "Fn -List" with "A" and "B" ticked gives "Fn -List A, B".
        /// </summary>
        string OutputSCheckBox(Dictionary<string, List<CheckBox>> myDictionary)
        {
            // Create new List<string>
            string output = "";

            string checkedContents = "";

            bool anyChecked = false;

            foreach (var pair in myDictionary)
            {
                anyChecked = false;
                foreach (var chk in pair.Value.ToList())
                {
                    if (chk.IsChecked ?? false)
                    {
                        checkedContents += chk.Content.ToString() + ", ";
                        anyChecked = true;
                    }
                }

                if(anyChecked)
                {
                    // Substring drops the final ", " of the joined contents.
                    output += pair.Key + " " + checkedContents.Substring(0, checkedContents.Length - 2) + Environment.NewLine;
                }

                // Cleared for each key so contents do not carry into the next entry.
                checkedContents = "";
            }

            return output;
        }
        /// <summary>
        /// Writes the Tag of each ticked check box that is not an install group's check box, one
        /// per line. Install group check boxes are written by OutputComboBoxCheckBoxAlter.
        /// </summary>
        string OutputCheckBox(Section sec, List<CheckBox> listChk)
        {
            string output = "";

            // If the custom service function check isn't found within all check services, except the multi-check boxes, append the custom service function
            bool checkIfServicePresent = false;
            foreach (var chk in listChk)
            {
                checkIfServicePresent = false;

                foreach(var m in sec.ListCmbchkalterODAU)
                {
                    if(chk == m.Chk1)
                    {
                        checkIfServicePresent = true;
                    }
                }

                if (!checkIfServicePresent && (chk.IsChecked ?? false))
                {
                    string value = chk.Tag.ToString().Trim();
                    // A trailing "-" is dropped and the rest trimmed, so "Fn -" becomes "Fn". The
                    // Tag must be non-empty after trimming, because Substring(Length - 1, 1)
                    // throws on an empty string.
                    if (value.Substring(value.Length - 1, 1) == "-")
                    {
                        value = value.Substring(0, value.Length - 1).Trim();
                    }
                    output += value + Environment.NewLine;
                }
            }

            return output;
        }

        /// <summary>
        /// Writes the selected item's Tag for each combo box in listCmb that is not part of an
        /// install group or a combo group, since those have their own Output methods. Null entries
        /// and items whose Tag equals sSkip give no line.
        /// </summary>
        string OutputComboBox(Section sec, List<ComboBox> listCmb)
        {
            string output = "";

            // Add multicheckbutton combobox1 to check list
            List<ComboBox> lc = new List<ComboBox>();
            foreach (var cmb in sec.ListCmbchkalterODAU)
            {
                lc.Add(cmb.Cmb1);
            }

            foreach (var lcs in sec.ListCmbsUF)
            {
                foreach(var cmb1 in lcs.LstCmb1)
                {
                    lc.Add(cmb1);
                }
            }

            // If the custom service function combobox isn't found within the multi-check comboboxes, check boxes, append the custom service function
            foreach (var cmb in listCmb)
            {
                if (cmb != null && !lc.Contains(cmb))
                {
                    // Only ComboBoxItem selections are used; other item types or no selection add
                    // nothing.
                    if (cmb.SelectedItem is ComboBoxItem cmbSelectedItem)
                    {
                        if(cmbSelectedItem.Tag.ToString() != sSkip)
                        {
                            output += cmbSelectedItem.Tag.ToString() + Environment.NewLine;
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Writes one line per install group. A ticked check box gives the combined install line,
        /// as in CreateOutputByRegion, ending in "\n". Otherwise the selected item's Tag is
        /// written, unless the combo box text is empty or in listStringSkip, or the Tag equals
        /// sSkip.
        /// </summary>
        string OutputComboBoxCheckBoxAlter(Section sec)
        {
            string output = "";

            foreach(var cca in sec.ListCmbchkalterODAU)
            {
                ComboBox comboBox = cca.Cmb1;

                if (cca.Chk1.IsChecked ?? false)
                {
                    output += cca.CmbFunctionName + " -" + cca.LstStrMainArg[cca.IndexOfInstall].ToString() + cca.ChkFunctionName.Substring(cca.ChkFunctionName.IndexOf(" ")) + "\n";

                    // continue keeps the combo box's own selection out once the combined line is
                    // written.
                    continue;
                }
                else if (comboBox != null && !listStringSkip.Contains(comboBox.Text) && comboBox.Text != null && comboBox.Text != "")
                {
                    if (comboBox.SelectedItem is ComboBoxItem cmbSelectedItem)
                    {
                        if(cmbSelectedItem.Tag.ToString() != sSkip)
                        {
                            output += cmbSelectedItem.Tag.ToString() + Environment.NewLine;
                        }
                    }
                }
            }

            return output;
        }

        // Special Output Blocks
        // Set Association
        string OutputSetAssociationDict(Dictionary<string, List<string>> dict)
        {
            // Writes one Set-Association line per dictionary entry, named by the key up to its
            // last "-". Entries with three values get -ProgramPath, -Extension and -Icon; two
            // values drop -Icon; any other count writes nothing.
            string output = "";

            // Initialize Set Associate
            string SetAssociationOpen = "Set-Association";

            string ProgramPath = "-ProgramPath";

            string Extension = "-Extension";

            string Icon = "-Icon";

            foreach (var pair in dict)
            {
                List<string> pairToList = pair.Value;

                // Key "Set-Association-1" with values "a.exe" and ".txt" gives "Set-Association
                // -ProgramPath a.exe -Extension .txt". The initial value of SetAssociationOpen is
                // overwritten on every entry.
                SetAssociationOpen = pair.Key.Substring(0, pair.Key.LastIndexOf("-"));

                if (pairToList.Count == 3)
                {
                    output += SetAssociationOpen + " " + ProgramPath + " " + pairToList[0] + " " + Extension + " " + pairToList[1] + " " + Icon + " " + pairToList[2] + "\n";
                }
                else if (pairToList.Count == 2)
                {
                    output += SetAssociationOpen + " " + ProgramPath + " " + pairToList[0] + " " + Extension + " " + pairToList[1] + "\n";
                }
            }

            return output;
        }

        /// <summary>
        /// Same layout as OutputSetAssociationDict, but it keeps only entries whose key prefix
        /// equals functionName and takes the flag names from the Tags of that function's three text
        /// boxes. When no text box group has that name, the defaults -ProgramPath, -Extension and
        /// -Icon stay.
        /// </summary>
        string OutputSetAssociationDictByFunction(Section sec, Dictionary<string, List<string>> dict, string functionName)
        {
            string output = "";

            var pairs = sec.ListTboxtboxtboxSA;
            string SetAssociationOpen = "Set-Association";

            string ProgramPath = "-ProgramPath";

            string Extension = "-Extension";

            string Icon = "-Icon";

            string hyphen = "-";

            foreach (var pair in dict)
            {
                List<string> pairToList = pair.Value;

                SetAssociationOpen = pair.Key.Substring(0, pair.Key.LastIndexOf("-"));

                foreach(var item in pairs)
                {
                    if(item.TboxFunctionName == functionName)
                    {
                        // Each Tag gets a "-" in front, so a Tag of "Path" gives "-Path". With
                        // several groups of the same name the last one wins, and the names are
                        // kept for the later entries of the loop.
                        ProgramPath = hyphen + item.Tbox1.Tag.ToString();
                        Extension = hyphen + item.Tbox2.Tag.ToString();
                        Icon = hyphen + item.Tbox3.Tag.ToString();
                    }
                }

                if (SetAssociationOpen == functionName)
                {
                    if (pairToList.Count == 3)
                    {
                        output += SetAssociationOpen + " " + ProgramPath + " " + pairToList[0] + " " + Extension + " " + pairToList[1] + " " + Icon + " " + pairToList[2] + "\n";
                    }
                    else if (pairToList.Count == 2)
                    {
                        output += SetAssociationOpen + " " + ProgramPath + " " + pairToList[0] + " " + Extension + " " + pairToList[1] + "\n";
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Writes one line per combo group: the function name followed by each selected Tag from
        /// its first space on, skipping sSkip. Tags "Fn -A x" and "Fn -B y" give "Fn -A x -B y".
        /// The final Trim removes the last newline.
        /// </summary>
        string OutputSelectedCmbListCmbs(List<ComboBoxGroup> lcs)
        {
            string output = "";

            foreach(var l in lcs)
            {
                output += l.CmbFunctionName;
                foreach(var cmb1 in l.LstCmb1)
                {
                    // The cast throws if a selection is not a ComboBoxItem; no selection is
                    // skipped.
                    ComboBoxItem selectedItem = (ComboBoxItem)cmb1.SelectedItem;
                    if (selectedItem != null)
                    {
                        if(selectedItem.Tag.ToString() != sSkip)
                        {
                            string value = selectedItem.Tag.ToString();
                            // The Tag must contain a space, because IndexOf returns -1 otherwise
                            // and Substring throws.
                            string value2 = value.Substring(value.IndexOf(" "));
                            output += value2;
                        }
                    }
                }

                // Trim applies to the whole text so far, so it only changes the ends: here it
                // strips trailing whitespace of the current line before the newline.
                output = output.Trim();
                output += "\n";
            }

            output = output.Trim();
            return output;
        }

        /// <summary>
        /// Renders sec's pair groups, one line each when the main combo box has a ComboBoxItem
        /// selected. If the selected Tag contains argument 0, the line is the Tag plus the ticked
        /// boxes' contents, such as "Fn -On A, C"; with no box ticked the line is empty. Any other
        /// selection writes the Tag alone.
        /// </summary>
        string OutputSCheckBoxPESC(Section sec, List<ComboBox> myComboBox, Dictionary<string, List<CheckBox>> myDictionary)
        {
            // Create new List<string>
            string output = "";

            string selectedTag = "";

            foreach (var pair in sec.ListCmbchkPESC)
            {

                // Main combobox
                ComboBox cmb = pair.MainCmb;
                ComboBoxItem cbi = cmb.SelectedItem as ComboBoxItem;

                if (cbi != null)
                {
                    selectedTag = cbi.Tag.ToString();

                    bool returnFunction = false;
                    // Argument 1 is read only when argument 0 is not in the Tag, so such groups
                    // need at least two arguments. Both remaining branches give false.
                    if (selectedTag.Contains(pair.LstStrMainArg[0]))
                    {
                        returnFunction = true;
                    }
                    else if (selectedTag.Contains(pair.LstStrMainArg[1]))
                    {
                        returnFunction = false;
                    }
                    else
                    {
                        returnFunction = false;
                    }

                    string pairLine = "";
                    // Append to output only if the necessary combobox option was selected
                    if (returnFunction)
                    {
                        foreach (var chk in pair.LstChk)
                        {
                            if (chk.IsChecked ?? false)
                            {
                                pairLine += chk.Content.ToString() + ", ";
                            }
                        }

                        // Remove the trailing comma and prefix the combobox output if checks were selected
                        if (pairLine != "")
                        {
                            // Remove the last comma
                            pairLine = pairLine.Substring(0, pairLine.LastIndexOf(","));
                            pairLine = selectedTag + " " + pairLine;
                        }
                    }
                    else
                    {
                        pairLine = selectedTag;
                    }

                    // An empty pairLine still adds "\n", leaving an empty line that
                    // CreateOutputByRegion's StartsWith search never matches.
                    output += pairLine + "\n";
                }
            }

            return output;
        }

        /// <summary>
        /// Clears every write flag of every section in listSections, including the UWP check box
        /// pairs, so the next CreateOutputByRegion pass starts with no group marked as written.
        /// </summary>
        void FalseAllVariablesBooleanForOutput()
        {
            foreach (Section sec in listSections)
            {
                foreach (var tboxtboxtbox in sec.ListTboxtboxtboxSA)
                {
                    tboxtboxtbox.BoolTF = false;
                }

                foreach (var cmbs in sec.ListCmbsUF)
                {
                    cmbs.BoolTF = false;
                    cmbs.BoolWroteOppositeComment = false;
                    // -1 means no leading argument is known; the cusl pass tests for it before
                    // using the value as an index.
                    cmbs.WhichMainArgFirst = -1;
                }

                var dcs = sec.DictStringBooleanSpecialFunctions;
                foreach (var kvp in dcs.ToArray())
                {
                    sec.DictStringBooleanSpecialFunctions[kvp.Key] = false;
                }

                foreach (var cmb in sec.ListCmbchkPESC)
                {
                    for (int j = 0; j < cmb.LstBoolMainCmb.Count; j++)
                    {
                        cmb.LstBoolMainCmb[j] = false;
                    }
                }

                foreach (var cmb in sec.ListCmbchkalterODAU)
                {
                    for (int j = 0; j < cmb.LstBoolCmb1.Count; j++)
                    {
                        cmb.LstBoolCmb1[j] = false;
                    }

                    cmb.BoolChk1 = false;
                }

                foreach (var cmb in sec.ListCmbRequiredIA)
                {
                    for (int j = 0; j < cmb.LstBoolCmb1.Count; j++)
                    {
                        cmb.LstBoolCmb1[j] = false;
                    }
                }

                foreach (var cchk in sec.ListChkchkalterUWPFAU)
                {
                    cchk.BoolChk1 = false;
                    cchk.BoolChk2 = false;
                }
            }
        }

        #endregion

        #region LoadPresets

        #region PresetCheckBoxClickEvents
        /// <summary>
        /// Runs for a check box whose DataContext is the install group. Ticking it sets BoolChk1
        /// and moves the group's combo box to the index stored in dctStrStrItemLiteralToNumeric
        /// under Function2Selects. Clearing it resets BoolChk1, and a null IsChecked changes
        /// nothing.
        /// </summary>
        void OneDriveForAllUsersChk_Click(object sender, EventArgs e)
        {
            object dataContext = ((CheckBox)sender).DataContext;
            Cmbchkalter cmbchk = (Cmbchkalter)dataContext;
            CheckBox chk = cmbchk.Chk1;
            if (chk != null)
            {
                if (chk.IsChecked == true)
                {
                    cmbchk.BoolChk1 = true;
                    // The key must exist and its stored value must parse as an int, or the
                    // dictionary lookup or int.Parse throws.
                    cmbchk.Cmb1.SelectedIndex = int.Parse(dctStrStrItemLiteralToNumeric[cmbchk.Function2Selects]);
                }
                if (chk.IsChecked == false)
                {
                    cmbchk.BoolChk1 = false;
                }
            }
        }

        #endregion
        #region PresetComboBoxClickEvents
        /// <summary>
        /// Keeps the pair consistent from the other side: choosing any combo box index other than
        /// the one the check box selects clears the check box.
        /// </summary>
        void CmbOneDrive_Click(object sender, EventArgs e)
        {
            object dataContext = ((ComboBox)sender).DataContext;
            Cmbchkalter cmbchk = (Cmbchkalter)dataContext;
            ComboBox comboBox = cmbchk.Cmb1;

            if (comboBox != null)
            {
                if (comboBox.SelectedIndex != int.Parse(dctStrStrItemLiteralToNumeric[cmbchk.Function2Selects]))
                {
                    cmbchk.Chk1.IsChecked = false;
                }
            }
        }

        #endregion

        #region PresetCheckBoxUWPClickEvents
        /// <summary>
        /// Makes the two check boxes of a UWP pair exclusive. The expected names are the group's
        /// two function names passed through RemoveAllHyphen, with "1" and "2" appended. Ticking
        /// the box with one name clears every box in uwpAppsSec.CheckBoxes that has the other name.
        /// </summary>
        void ChkUWP_Click(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            Chkchkalter chkchkalter = (Chkchkalter)checkBox.DataContext;

            if (chkchkalter != null)
            {
                string name = RemoveAllHyphen(chkchkalter.Chk1FunctionName.ToString());
                string ChkUWP_Click_Set1 = name + "1";

                name = RemoveAllHyphen(chkchkalter.Chk2FunctionName.ToString());
                string ChkUWP_Click_Set2 = name + "2";

                // Clearing a box, or clicking a box whose name matches neither, changes nothing.
                if (checkBox.IsChecked == true && checkBox.Name == ChkUWP_Click_Set1)
                {
                    // Uncheck the opposite check box
                    foreach (CheckBox child in uwpAppsSec.CheckBoxes)
                    {
                        if (child.Name == ChkUWP_Click_Set2)
                        {
                            child.IsChecked = false;
                        }
                    }
                }

                if (checkBox.IsChecked == true && checkBox.Name == ChkUWP_Click_Set2)
                {
                    // Uncheck the opposite check box
                    foreach (CheckBox child in uwpAppsSec.CheckBoxes)
                    {
                        if (child.Name == ChkUWP_Click_Set1)
                        {
                            child.IsChecked = false;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Applies the same exclusion after a preset is loaded, for the pair named
        /// UninstallUWPApps1 and UninstallUWPApps2. If a preset ticks both, the first loop clears
        /// UninstallUWPApps2, so the second loop finds it clear and UninstallUWPApps1 stays ticked.
        /// </summary>
        void LoadPresetCheckUWPChk()
        {
            // If true, set the opposite check
            foreach (CheckBox child in uwpAppsSec.CheckBoxes)
            {
                if ((child.IsChecked ?? false) && child.Name == "UninstallUWPApps1")
                {
                    foreach (CheckBox child1 in uwpAppsSec.CheckBoxes)
                    {
                        if (child1.Name == "UninstallUWPApps2")
                        {
                            child1.IsChecked = false;
                        }
                    }
                }
            }

            // If true, set the opposite check
            foreach (CheckBox child in uwpAppsSec.CheckBoxes)
            {
                if ((child.IsChecked ?? false) && child.Name == "UninstallUWPApps2")
                {
                    foreach (CheckBox child1 in uwpAppsSec.CheckBoxes)
                    {
                        if (child1.Name == "UninstallUWPApps1")
                        {
                            child1.IsChecked = false;
                        }
                    }
                }
            }
        }
    }

    #endregion

}
