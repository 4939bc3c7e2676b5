/*
 * Reads the wrapper config into fields and checks that the data files it names exist. Reads the
 * Windows, LTSC, architecture and PowerShell details of a loaded script from its module and
 * manifest, and finds region marker lines in the script text. Also clears selections, gathers
 * preset lines from arrayJSON, joins the regions into output, and applies the current language's
 * texts, sizes and tooltips. WrapperFilesExist only checks names that GetWrapperConfigVariables
 * has copied out of arrayJSONWC. LTSCversionLoaded, set while the module is read, decides through
 * SectionsOfLoadedScript which sections Clear keeps and CreateOutput writes.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using MessageBox = ModernWpf.MessageBox;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region Files and the wrapper config

        private bool CheckFileExists(string filePath)
        {
            // File.Exists returns false on any error instead of throwing, and a relative name is
            // resolved against the process's current directory.
            return File.Exists(filePath);
        }

        /// <summary>
        /// Reads the wrapper config (arrayJSONWC): one key per setting.
        /// </summary>
        private void GetWrapperConfigVariables()
        {
            // Each field takes the config value of the same name, converted to the field's type at
            // run time through dynamic, so a value that cannot be converted throws here.
            startLineRegionInitialActions = arrayJSONWC.startLineRegionInitialActions;
            endLineRegionInitialActions = arrayJSONWC.endLineRegionInitialActions;
            startLineRegionSystemProtection = arrayJSONWC.startLineRegionSystemProtection;
            endLineRegionSystemProtection = arrayJSONWC.endLineRegionSystemProtection;
            startLineRegionPrivacy = arrayJSONWC.startLineRegionPrivacy;
            endLineRegionPrivacy = arrayJSONWC.endLineRegionPrivacy;
            startLineRegionPersonalization = arrayJSONWC.startLineRegionPersonalization;
            endLineRegionPersonalization = arrayJSONWC.endLineRegionPersonalization;
            startLineRegionOneDrive = arrayJSONWC.startLineRegionOneDrive;
            endLineRegionOneDrive = arrayJSONWC.endLineRegionOneDrive;
            startLineRegionSystem = arrayJSONWC.startLineRegionSystem;
            endLineRegionSystem = arrayJSONWC.endLineRegionSystem;
            startLineRegionWSL = arrayJSONWC.startLineRegionWSL;
            endLineRegionWSL = arrayJSONWC.endLineRegionWSL;
            startLineRegionUWPApps = arrayJSONWC.startLineRegionUWPApps;
            endLineRegionUWPApps = arrayJSONWC.endLineRegionUWPApps;
            startLineRegionGaming = arrayJSONWC.startLineRegionGaming;
            endLineRegionGaming = arrayJSONWC.endLineRegionGaming;
            startLineRegionScheduledTasks = arrayJSONWC.startLineRegionScheduledTasks;
            endLineRegionScheduledTasks = arrayJSONWC.endLineRegionScheduledTasks;
            startLineRegionDefenderSecurity = arrayJSONWC.startLineRegionDefenderSecurity;
            endLineRegionDefenderSecurity = arrayJSONWC.endLineRegionDefenderSecurity;
            startLineRegionContextMenu = arrayJSONWC.startLineRegionContextMenu;
            endLineRegionContextMenu = arrayJSONWC.endLineRegionContextMenu;
            startLineRegionUpdatePolicies = arrayJSONWC.startLineRegionUpdatePolicies;
            endLineRegionUpdatePolicies = arrayJSONWC.endLineRegionUpdatePolicies;
            lineToFindInPS1ToGetTopOfScriptTopLine = arrayJSONWC.lineToFindInPS1ToGetTopOfScriptTopLine;
            lineToFindInPS1ToGetTopOfScriptBottomLine = arrayJSONWC.lineToFindInPS1ToGetTopOfScriptBottomLine;

            wrapperLocalizationsJSONFilename = arrayJSONWC.wrapperLocalizationsJSONFilename;
            wrapperWindowScalesJSONFilename = arrayJSONWC.wrapperWindowScalesJSONFilename;
            wrapperFontScalesJSONFilename = arrayJSONWC.wrapperFontScalesJSONFilename;
            wrapperToolTipScalesJSONFilename = arrayJSONWC.wrapperToolTipScalesJSONFilename;
            beforeAfterJSONFilename = arrayJSONWC.beforeAfterJSONFilename;
            functionsJSONFilename = arrayJSONWC.functionsJSONFilename;
            toolTipsJSONFilename = arrayJSONWC.toolTipsJSONFilename;
            ps1Filename = arrayJSONWC.ps1Filename;
            psm1Filename = arrayJSONWC.psm1Filename;
            runPs1Filename = arrayJSONWC.runPs1Filename;
            psd1Filename = arrayJSONWC.psd1Filename;
            folderPsd1Filename = arrayJSONWC.folderPsd1Filename;
            autosaveFilename = arrayJSONWC.autosaveFilename;
            // The cast makes the call static; ExpandEnvironmentVariables replaces each %NAME% that
            // is defined and leaves undefined ones as written.
            wtFileExeLocation = Environment.ExpandEnvironmentVariables((string)arrayJSONWC.wtFileExeLocation);

            windowScalePreset = arrayJSONWC.windowScalePreset;
            fontScalePreset = arrayJSONWC.fontScalePreset;
            toolTipScalePreset = arrayJSONWC.toolTipScalePreset;
            autosaveIntervalInSeconds = arrayJSONWC.autosaveIntervalInSeconds;
            // Kept unchanged so that menuAutosave_Click can restore the full interval after the
            // countdown is switched off.
            autosaveIntervalInSecondsCopyToAdd = autosaveIntervalInSeconds;
            toolTipDurationInSeconds = arrayJSONWC.toolTipDurationInSeconds;

            VariablesTmp.urlSophiaScriptReleasesJson = arrayJSONWC.urlScriptReleasesJson;
            SSWindows11MajorFromGitHub = arrayJSONWC.SSWindows11MajorFromGitHub;
            SSWindows11MinorFromGitHub = arrayJSONWC.SSWindows11MinorFromGitHub;
            SSWindows11LTSC2024MinorFromGitHub = arrayJSONWC.SSWindows11LTSC2024MinorFromGitHub;
            SSWindows10LTSC2021MinorFromGitHub = arrayJSONWC.SSWindows10LTSC2021MinorFromGitHub;
            SSWindows10LTSC2019MinorFromGitHub = arrayJSONWC.SSWindows10LTSC2019MinorFromGitHub;
            SSWindows10MinorFromGitHub = arrayJSONWC.SSWindows10MinorFromGitHub;
            SSWindows10URLFromGitHub = arrayJSONWC.SSWindows10URLFromGitHub;
            SSWindows11URLFromGitHub = arrayJSONWC.SSWindows11URLFromGitHub;
        }

        /// <summary>
        /// The config must exist, and so must every data file it names.
        /// </summary>
        private bool WrapperFilesExist()
        {
            List<string> missingFiles = new List<string>();
            if (arrayJSONWC == null)
            {
                // Without a config no other name is known, so only the config's own name is
                // reported.
                missingFiles.Add(wrapperConfigJSONFilename);
            }
            else
            {
                // Only these six data files are checked; names are taken as written, so relative
                // ones are looked up in the current directory.
                foreach (string fileName in new string[] { wrapperLocalizationsJSONFilename, wrapperWindowScalesJSONFilename, wrapperFontScalesJSONFilename, wrapperToolTipScalesJSONFilename, beforeAfterJSONFilename, functionsJSONFilename })
                {
                    if (!CheckFileExists(fileName))
                    {
                        missingFiles.Add(fileName);
                    }
                }
            }

            if (missingFiles.Count > 0)
            {
                // All missing names appear in one message, joined by commas, followed by the three
                // explanatory texts on separate lines.
                MessageBox.Show(string.Join(", ", missingFiles) + " " + messageBoxDoesNotExist + "\n" + messageBoxMaybeFilesNotUnzippedProperly + "\n" + messageBoxFilesMissingClose);
            }
            return missingFiles.Count == 0;
        }

        /// <summary>
        /// Quoted single digits become words ("3" to "Three") before a JSON file is parsed.
        /// </summary>
        private string ReplaceStringWithDict(string text)
        {
            foreach (KeyValuePair<string, string> numericToLiteral in dctStrStrItemNumericToLiteral)
            {
                // Replace changes every occurrence, one pair after another in the dictionary's
                // enumeration order, so a later pair also sees text that an earlier pair produced.
                text = text.Replace(numericToLiteral.Key, numericToLiteral.Value);
            }
            return text;
        }

        /// <summary>
        /// Compares dotted version numbers part by part; a missing or non-numeric part counts as 0.
        /// </summary>
        private int CompareStrings(string version1, string version2)
        {
            // A null version counts as empty, and an empty part fails TryParse and becomes 0.
            string[] parts1 = (version1 ?? "").Split('.');
            string[] parts2 = (version2 ?? "").Split('.');
            // Parts are compared as numbers, not text: "7.10" against "7.2" compares 10 with 2 and
            // gives a positive result, and "10.0" against "10.0.1" reaches the third part, 0
            // against 1, and gives a negative one.
            for (int i = 0; i < Math.Max(parts1.Length, parts2.Length); i++)
            {
                int.TryParse(i < parts1.Length ? parts1[i] : "0", out int number1);
                int.TryParse(i < parts2.Length ? parts2[i] : "0", out int number2);
                if (number1 != number2)
                {
                    return number1.CompareTo(number2);
                }
            }
            // When all parts match, padding included, the versions are equal: "7" against "7.0.0"
            // gives 0.
            return 0;
        }

        private void GetLanguageTwoCharacterOfCurrentOperatingSystem()
        {
            OSLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
        }

        #endregion

        #region Reading the script

        /// <summary>
        /// The module lies at the config's module path under the script's folder.
        /// </summary>
        private bool Psm1Exists(string ps1FilePath)
        {
            // A null or empty path returns false before Path.GetDirectoryName can see it.
            if (string.IsNullOrEmpty(ps1FilePath))
            {
                return false;
            }
            // psm1Filename may hold subfolders; Path.Combine appends it to the script's folder,
            // unless it is rooted, in which case the folder is dropped.
            return CheckFileExists(Path.Combine(Path.GetDirectoryName(ps1FilePath), psm1Filename));
        }

        /// <summary>
        /// Reads "# Windows:", "# LTSC:" and "# Architecture:" from the module's header and
        /// PowerShellVersion from the manifest. Values of an earlier script never survive.
        /// </summary>
        private void FindWindowsVersionAndLTSCAndARMVersionFromPsm1(string ps1FilePath)
        {
            // Reset before reading, so a module without a given header line leaves that field
            // empty, ARM at "no" and the PowerShell version at minPS5ver.
            win10or11Loaded = "";
            LTSCYearLoaded = "";
            ARMLoaded = "no";
            LTSCversionLoaded = "";
            powerShellVersionLoaded = minPS5ver;
            try
            {
                string scriptFolder = Path.GetDirectoryName(ps1FilePath);
                // Every line of the module is examined, not only the top, and a later line with
                // the same prefix overwrites an earlier value.
                foreach (string line in File.ReadAllLines(Path.Combine(scriptFolder, psm1Filename)))
                {
                    string headerLine = line.Trim();
                    // Computed for every line before the prefix tests; a line without a colon
                    // yields the whole line, and no prefix below can match it.
                    string value = headerLine.Substring(headerLine.IndexOf(":") + 1).Trim();
                    if (headerLine.StartsWith("# Windows:"))
                    {
                        win10or11Loaded = value;
                    }
                    else if (headerLine.StartsWith("# LTSC:"))
                    {
                        // For "# LTSC: 2021" this gives "2021" and "ltsc2021", the form that
                        // SectionsOfLoadedScript compares against.
                        LTSCYearLoaded = value;
                        LTSCversionLoaded = "ltsc" + value;
                    }
                    else if (headerLine.StartsWith("# Architecture:"))
                    {
                        // Any value that starts with arm in any letter case, such as ARM64, counts
                        // as yes.
                        ARMLoaded = value.ToLower().StartsWith("arm") ? "yes" : "no";
                    }
                }

                // The manifest path comes from pathPsd1Filename; a missing manifest only leaves
                // the version at minPS5ver.
                string psd1FilePath = Path.Combine(scriptFolder, pathPsd1Filename);
                if (CheckFileExists(psd1FilePath))
                {
                    foreach (string line in File.ReadAllLines(psd1FilePath))
                    {
                        if (line.Trim().StartsWith("PowerShellVersion"))
                        {
                            // For PowerShellVersion = '7.2' the text after the first equals sign,
                            // trimmed of spaces and quotes, is 7.2; the last such line wins.
                            powerShellVersionLoaded = line.Substring(line.IndexOf("=") + 1).Trim().Trim('\'', '"');
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A read failure, such as a missing module, shows the path and the message; fields
                // set before the failure keep their values.
                MessageBox.Show(ps1FilePath + " ERROR: " + ex.Message);
            }
        }

        /// <summary>
        /// Index of a marker line: the marker must end its line, so "#region System" does not
        /// find "#region System Protection".
        /// </summary>
        private int SubstractReturn(string text, string find)
        {
            return IndexOfLine(text, find, 0);
        }

        private int IndexOfLine(string text, string find, int startIndex)
        {
            // The lookahead allows only spaces or tabs before a line break or the end of the text;
            // Regex.Escape makes characters such as ( or . match literally, and the index returned
            // is where the marker starts.
            Match match = new Regex(Regex.Escape(find) + @"(?=[ \t]*(\r|\n|$))").Match(text, startIndex);
            return match.Success ? match.Index : -1;
        }

        /// <summary>
        /// The text from index to the end of the next marker line, which is included. A missing
        /// marker throws, and OpenPs1File reports the script as not compatible.
        /// </summary>
        private string FirstStringReturn(string text, string find, string nextFind, int index)
        {
            // The end marker is searched for only after the start marker, so identical start and
            // end markers do not match the same line.
            int nextIndex = index == -1 ? -1 : IndexOfLine(text, nextFind, index + find.Length);
            if (nextIndex == -1)
            {
                // The exception message names the marker that was not found: the start marker when
                // index is -1, otherwise the end marker.
                throw new FormatException(index == -1 ? find : nextFind);
            }
            // For text "A\nB\nEND\n" with index 0, find "A" and nextFind "END", the end marker is
            // at 4 and the length is 4 + 3 - 0 = 7, giving "A\nB\nEND".
            return text.Substring(index, nextIndex + nextFind.Length - index);
        }

        private int SubstractReturnBetween(string text, string find)
        {
            // Unlike IndexOfLine, this finds the first occurrence anywhere, even inside a longer
            // line, and returns -1 when it is absent.
            return text.IndexOf(find);
        }

        private string FirstStringReturnBetween(string text, string start, string end, int index)
        {
            return FirstStringReturn(text, start, end, index);
        }

        /// <summary>
        /// The sections of the loaded script: an LTSC list, chosen by the same test as the output
        /// passes, or all of them.
        /// </summary>
        private List<Section> SectionsOfLoadedScript()
        {
            // An LTSC list applies only while boolLTSC is true; any other version string, or
            // boolLTSC false, gives all sections.
            if (LTSCversionLoaded == "ltsc2019" & boolLTSC == true)
            {
                return listSectionsLTSC2019;
            }
            else if (LTSCversionLoaded == "ltsc2021" & boolLTSC == true)
            {
                return listSectionsLTSC2021;
            }
            else if (LTSCversionLoaded == "ltsc2024" & boolLTSC == true)
            {
                return listSectionsLTSC2024;
            }
            return listSections;
        }

        /// <summary>
        /// Puts every control back to nothing selected and empties what a script selected. The
        /// text of sections the loaded script does not have is blanked.
        /// </summary>
        private void Clear()
        {
            List<Section> loadedSections = SectionsOfLoadedScript();
            foreach (Section sec in listSections)
            {
                ClearSection(sec);
                if (!loadedSections.Contains(sec))
                {
                    sec.SelectString = "";
                }
            }
        }

        private void ClearSection(Section sec)
        {
            foreach (CheckBox chk in sec.CheckBoxes)
            {
                chk.IsChecked = false;
            }
            foreach (List<CheckBox> chkList in sec.DictStringListChk.Values)
            {
                chkList.ForEach(chk => chk.IsChecked = false);
            }
            foreach (List<CheckBox> chkList in sec.DictStringListChk2PESC.Values)
            {
                chkList.ForEach(chk => chk.IsChecked = false);
            }
            foreach (ComboBox cmb in sec.ComboBoxes)
            {
                cmb.SelectedIndex = -1;
            }
            foreach (TextBoxTriple textBoxTriple in sec.ListTboxtboxtboxSA)
            {
                // The first combo box of each triple loses its items, not only its selection,
                // while the second box only loses its selection.
                textBoxTriple.CmbTboxTboxTbox1.Items.Clear();
                textBoxTriple.Tbox1.Text = "";
                textBoxTriple.Tbox2.Text = "";
                textBoxTriple.Tbox3.Text = "";
                textBoxTriple.SecondComboBox.SelectedIndex = -1;
            }
            // New empty collections replace the old ones, so code that still holds a former list
            // or dictionary keeps its old contents.
            sec.SelectList = new List<string>();
            sec.SDictStringListString = new Dictionary<string, List<string>>();
            sec.SelectDictStringStringUF = new Dictionary<string, string>();
            sec.SelectDictStringListStringSA = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// The lines of the section's entries in arrayJSON that the preset makes active.
        /// </summary>
        private List<string> ReturnRegionPresetSelectionString(string sectionName, string presetChoice)
        {
            List<string> presetLines = new List<string>();
            foreach (dynamic function in arrayJSON)
            {
                // An entry counts only when its Region equals the section name and the preset key
                // holds non-empty text; the lines keep the order of arrayJSON, and repeats are
                // kept.
                if (function.Region == sectionName && function[presetChoice] != null && function[presetChoice].ToString() != "")
                {
                    presetLines.Add(function[presetChoice].ToString());
                }
            }
            return presetLines;
        }

        #endregion

        #region Writing the script

        /// <summary>
        /// Splits text into its lines, trimmed, without empty ones.
        /// </summary>
        private List<string> ConvertToList(string text)
        {
            List<string> lines = new List<string>();
            // Splitting on \n alone leaves \r at the end of Windows lines, which Trim removes:
            // "a\r\n\r\n b \n" gives a and b.
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim() != "")
                {
                    lines.Add(line.Trim());
                }
            }
            return lines;
        }

        /// <summary>
        /// Every region of the loaded script, in order, with the tooltips as comments.
        /// </summary>
        private string CreateOutput()
        {
            string output = "";
            // Regions are joined in the order of SectionsOfLoadedScript, so an LTSC script gets
            // only the sections of its own list.
            foreach (Section sec in SectionsOfLoadedScript())
            {
                output += CreateOutputByRegion(sec, sec.FindString, sec.EndString, sec.AllFunctionsList, sec.UncommentedSelectedList, sec.CommentedUnselectedList, sec.ToolTipDict);
            }
            return output;
        }

        /// <summary>
        /// Shows the script that Run would write, or nothing while no script is loaded.
        /// </summary>
        private void OutputPowerShell_Click(object sender, RoutedEventArgs e)
        {
            // Uses runPs1Filename as the name, the same one Run passes to ComposeScript, so the
            // preview shows the text Run would write.
            tboxOutput.Text = boolOpenPS1Successful ? ComposeScript(runPs1Filename) : "";
        }

        #endregion

        #region Texts of the current language

        /// <summary>
        /// The text of a key in the current language's tag.json; a key of several parts
        /// ("Fn|Arg") shows their texts joined, and a missing key shows itself.
        /// </summary>
        private string TextOfCurrentLanguage(string key)
        {
            // currentSSWLanguage must be in listSSWLanguage, since IndexOf returns -1 otherwise
            // and the indexer throws; listSSWLanguage and listDictStrStrSkipVariables must stay in
            // the same order.
            Dictionary<string, string> tags = listDictStrStrSkipVariables[listSSWLanguage.IndexOf(currentSSWLanguage)];
            List<string> texts = new List<string>();
            foreach (string part in key.Split('|'))
            {
                // For "Fn|Arg" where only Fn has a text T, the result is "T: Arg"; a key without a
                // bar gives one part and no separator.
                texts.Add(tags.ContainsKey(part) ? tags[part] : part);
            }
            return string.Join(": ", texts);
        }

        /// <summary>
        /// Sets every text of the window and the tabs, the sizes and the messages of the current
        /// language, then its tooltips.
        /// </summary>
        internal void ChangeToolTipsTagsUIForCurrentLanguage()
        {
            foreach (string key in listDictStrStrSkipVariables[listSSWLanguage.IndexOf(currentSSWLanguage)].Keys)
            {
                // FindName looks up each key as an element name; a key that names nothing, or
                // names another control type, falls through the switch and changes nothing.
                switch (FindName(key))
                {
                    case MenuItem menuItem:
                        menuItem.Header = TextOfCurrentLanguage(key);
                        break;
                    case TextBlock textBlock:
                        textBlock.Text = TextOfCurrentLanguage(key);
                        break;
                    case Button button:
                        button.Content = TextOfCurrentLanguage(key);
                        break;
                }
            }
            // The tab builder keeps each control's key in its Uid; list and box values have none.
            foreach (Label lbl in listAllLabels)
            {
                lbl.Content = TextOfCurrentLanguage(lbl.Uid);
            }
            foreach (CheckBox chk in listAllCheckBoxs)
            {
                // Check boxes and buttons without a Uid keep their current content.
                if (chk.Uid != "")
                {
                    chk.Content = TextOfCurrentLanguage(chk.Uid);
                }
            }
            foreach (ComboBox cmb in listAllComboBoxs)
            {
                foreach (object item in cmb.Items)
                {
                    if (item is ComboBoxItem cmbItem)
                    {
                        cmbItem.Content = TextOfCurrentLanguage(cmbItem.Uid);
                    }
                }
            }
            foreach (Button btn in listAllButtons)
            {
                if (btn.Uid != "")
                {
                    btn.Content = TextOfCurrentLanguage(btn.Uid);
                }
            }
            sScale = TextOfCurrentLanguage("sScale");
            sScaleUp = TextOfCurrentLanguage("sScaleUp");
            sScaleDown = TextOfCurrentLanguage("sScaleDown");
            stringTimerMenuAutosaveHeader = TextOfCurrentLanguage("stringTimerMenuAutosaveHeader");

            // The sizes are parsed with the current culture and must be numbers; an entry whose
            // sizes were left as empty strings makes double.Parse throw a FormatException.
            gMainWindow.Width = double.Parse(currentSSWLanguage.WidthOfWrapperInPixels);
            gMainWindow.Height = double.Parse(currentSSWLanguage.HeightOfWrapperInPixels);
            foreach (Section sec in listSections)
            {
                // The context menu section takes its own label width, and every other section uses
                // the shared one.
                ChangeLabelWidthOfSection(sec, int.Parse(sec == contextMenuSec ? currentSSWLanguage.WidthLabelContextTabInPixels : currentSSWLanguage.WidthLabelInPixels));
            }

            // These steps run after the texts and sizes are set; the tooltip path is relative,
            // made of Localizations, the language's Folder and toolTipsJSONFilename.
            GetLanguageStartupLoadStringsForMessageBoxBasedOnLanguage(false);
            OnGoingWrapperWindowScale();
            ChangeToolTipBasedOnInputLang(@"Localizations\" + currentSSWLanguage.Folder + @"\" + toolTipsJSONFilename);
        }

        /// <summary>
        /// Each section's tooltips as "key: text" lines.
        /// </summary>
        private string ReturnToolTipString(string sectionName)
        {
            string toolTipString = "";
            // Returns empty text when the tooltips are not a JObject or have no object under the
            // section name.
            if (arrayJSONToolTips is JObject toolTips && toolTips[sectionName] is JObject sectionToolTips)
            {
                foreach (JProperty toolTip in sectionToolTips.Properties())
                {
                    // For {"Privacy": {"A": "x"}} and section Privacy this yields "A: x" and a
                    // newline, one line per property in file order.
                    toolTipString += toolTip.Name + ": " + toolTip.Value + "\n";
                }
            }
            return toolTipString;
        }

        private void SSWWindowChanges(object sender, SizeChangedEventArgs e)
        {
            // The cast truncates, so a width of 1024.7 shows as 1024.
            tblckStatusBarMessage.Text = (int)e.NewSize.Width + " x " + (int)e.NewSize.Height;
        }

        #endregion
    }
}
