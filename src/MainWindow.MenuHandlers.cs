/*
 * Handles the main window's menu and button clicks: opening a script, exporting or running the
 * composed one, applying presets, flipping or clearing choices, switching theme, showing About and
 * searching the tab texts. Loading goes through LoadPs1File, which also sets parentFolder for
 * later dialogs. Export and Run do nothing until boolOpenPS1Successful is true. The handlers share
 * listSections, whose order follows the tweak tabs after the first two tabs, so a tab index minus
 * 2 picks a section both in SelectedSection and in the search.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MessageBox = ModernWpf.MessageBox;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region File menu and Run

        /// <summary>
        /// Splits the script and shows its choices in the controls.
        /// </summary>
        private void LoadPs1File(string ps1FilePath)
        {
            // Everything below runs only when OpenPs1File returns true; otherwise the controls and
            // parentFolder keep their previous state.
            if (OpenPs1File(ps1FilePath))
            {
                parentFolder = Path.GetDirectoryName(ps1FilePath);
                // The order matters: the select lists are built from the script before the
                // controls are set from them, and the tabs and the UI are enabled last.
                MakeSelectDictListAllSections();
                SelectControlsFromSelectList();
                LoadPresetCheckUWPChk();
                EnableDisableTabs_ChangeTabHeaderColours();
                EnableUI();
                tblckStatusBarMessage.Text = menuImportPreset.Header + " " + ps1FilePath;
                // The module's Windows value gets a "win" prefix before the test, so a value of 11
                // compares "win11" with windowsOSVersion; a mismatch only warns and the script
                // stays loaded.
                if ("win" + win10or11Loaded != windowsOSVersion)
                {
                    MessageBox.Show(messageBoxYourWindowsIsNotCompatible);
                }
            }
        }

        private void menuImportPreset_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog { Filter = "PowerShell (*.ps1)|*.ps1", InitialDirectory = parentFolder };
            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no choice.
            if (open.ShowDialog() == true)
            {
                LoadPs1File(open.FileName);
            }
        }

        private void menuExportPreset_Click(object sender, RoutedEventArgs e)
        {
            if (!boolOpenPS1Successful)
            {
                return;
            }
            SaveFileDialog save = new SaveFileDialog { Filter = "PowerShell (*.ps1)|*.ps1", InitialDirectory = parentFolder, FileName = ps1Filename };
            if (save.ShowDialog() == true)
            {
                // ComposeScript gets only the chosen file's name, not its folder.
                WriteToFile(save.FileName, ComposeScript(Path.GetFileName(save.FileName)));
                tblckStatusBarMessage.Text = menuExportPreset.Header + " " + save.FileName;
            }
        }

        /// <summary>
        /// Writes the script beside the loaded one and runs it elevated, in PowerShell 7 when the
        /// script needs it and it is installed, through Windows Terminal when that is installed.
        /// </summary>
        private void btnRunPowerShell_Click(object sender, RoutedEventArgs e)
        {
            if (!boolOpenPS1Successful)
            {
                return;
            }
            // Written into parentFolder under runPs1Filename, whatever name the loaded script had.
            string runFilePath = parentFolder + @"\" + runPs1Filename;
            WriteToFile(runFilePath, ComposeScript(runPs1Filename));

            // pwsh.exe needs both conditions: CompareStrings must find the script's PowerShell
            // version at least minPS7ver, and the installed flag must be exactly "yes"; otherwise
            // Windows PowerShell is used.
            string powerShellExe = CompareStrings(powerShellVersionLoaded, minPS7ver) >= 0 && powerShellVersion7Installed == "yes" ? "pwsh.exe" : "powershell.exe";
            string arguments = "-ExecutionPolicy Bypass -NoExit -File \"" + runFilePath + "\"";
            // The runas verb asks for elevation and works only with UseShellExecute set to true.
            ProcessStartInfo startInfo = new ProcessStartInfo(powerShellExe, arguments) { Verb = "runas", UseShellExecute = true };
            // With Windows Terminal the executable becomes the terminal and the shell name moves
            // to the front of the arguments, so the terminal starts that shell with the same
            // switches.
            if (boolWTInstalled)
            {
                startInfo.FileName = wtFileExeLocation;
                startInfo.Arguments = powerShellExe + " " + arguments;
            }
            try
            {
                Process.Start(startInfo);
                // Reached only when the start succeeded, so a cancelled prompt leaves the status
                // bar unchanged.
                tblckStatusBarMessage.Text = btnRunPowerShell.Content + " " + runFilePath;
            }
            catch (Win32Exception)
            {
                // The elevation prompt was cancelled.
            }
        }

        /// <summary>
        /// Switches the countdown on or off; off shows the plain header and restarts at the full
        /// interval next time.
        /// </summary>
        private void menuAutosave_Click(object sender, RoutedEventArgs e)
        {
            autoSaveTimer.IsEnabled = !autoSaveTimer.IsEnabled;
            if (!autoSaveTimer.IsEnabled)
            {
                menuAutosave.Header = stringTimerMenuAutosaveHeader;
                // The copy is taken when the config is read, so this restores the configured
                // starting value.
                autosaveIntervalInSeconds = autosaveIntervalInSecondsCopyToAdd;
            }
        }

        #endregion

        #region Presets, Opposite and Clear

        private void menuPresetSophia_Click(object sender, RoutedEventArgs e)
        {
            SelectPreset("Recommended");
        }

        private void menuPresetWindowsDefault_Click(object sender, RoutedEventArgs e)
        {
            SelectPreset("WindowsDefault");
        }

        /// <summary>
        /// Selects the lines that the functions JSON gives for the preset, and nothing else.
        /// </summary>
        private void SelectPreset(string presetChoice)
        {
            // Clear runs first, so any choice of the earlier script or preset that this preset
            // does not name ends up unselected.
            Clear();
            SelectListAllSectionsFromPreset(presetChoice);
            foreach (Section sec in listSections)
            {
                sec.MakeSelectDictsFromSelectList();
            }
            SelectControlsFromPresetSelectList();
            LoadPresetCheckUWPChk();
        }

        /// <summary>
        /// The section of the selected tweak tab, or null on the console and search tabs.
        /// </summary>
        private Section SelectedSection()
        {
            // The first two tabs have no section: index 2 gives listSections[0], 0 or 1 gives a
            // negative index and null, and so does any tab past the last section.
            int index = SSWTabControl.SelectedIndex - 2;
            return index >= 0 && index < listSections.Count ? listSections[index] : null;
        }

        /// <summary>
        /// Every combo box set to one of its two options switches to the other one.
        /// </summary>
        private void OppositeSection(Section sec)
        {
            // Items tagged sSkip do not count as options; every item needs a Tag, because
            // Tag.ToString() is called on it.
            foreach (ComboBox cmb in sec.ComboBoxes)
            {
                List<ComboBoxItem> options = new List<ComboBoxItem>();
                foreach (ComboBoxItem item in cmb.Items)
                {
                    if (item.Tag.ToString() != sSkip)
                    {
                        options.Add(item);
                    }
                }
                // Only a box with exactly two options and one of them selected flips: with Enable
                // and Disable offered and Disable chosen, Enable becomes selected, while three
                // options, no selection or the skip item leave it as it is.
                if (options.Count == 2 && cmb.SelectedItem is ComboBoxItem selected && options.Contains(selected))
                {
                    cmb.SelectedItem = selected == options[0] ? options[1] : options[0];
                }
            }
        }

        private void menuOppositeTab_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedSection() != null)
            {
                OppositeSection(SelectedSection());
            }
        }

        private void menuOppositeEverything_Click(object sender, RoutedEventArgs e)
        {
            // Covers every section in listSections, including tabs the loaded script does not
            // have.
            listSections.ForEach(OppositeSection);
        }

        private void menuClearTab_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedSection() != null)
            {
                // Unlike Clear, only this section is reset, and its SelectString is left as it is.
                ClearSection(SelectedSection());
            }
        }

        private void menuClearEverything_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        #endregion

        #region Theme, About and Search

        private void menuThemeDark_Click(object sender, RoutedEventArgs e)
        {
            SetTheme("dark");
        }

        private void menuThemeLight_Click(object sender, RoutedEventArgs e)
        {
            SetTheme("light");
        }

        /// <summary>
        /// Sets the window's background and text brushes and the tab header colours.
        /// </summary>
        private void SetTheme(string theme)
        {
            currentSelectedTheme = theme;
            // Any theme other than "dark" gives the light brushes; dark uses a grey whose red,
            // green and blue are all 0x20.
            Application.Current.Resources["WindowBackgroundBrush"] = theme == "dark" ? new SolidColorBrush(Color.FromRgb(0x20, 0x20, 0x20)) : Brushes.White;
            Application.Current.Resources["WindowForegroundBrush"] = theme == "dark" ? Brushes.White : Brushes.Black;
            EnableDisableTabs_ChangeTabHeaderColours();
        }

        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            About about = new About(menuAbout.Header.ToString());
            about.Owner = this;
            about.ShowDialog();
        }

        /// <summary>
        /// Lists every label, check box and combo item of the tabs whose text holds the input,
        /// ignoring case, with its tab.
        /// </summary>
        private void btnSearchSearch_Click(object sender, RoutedEventArgs e)
        {
            string input = tboxSearchSearch.Text.Trim();
            tblockSearchFoundSearch.Text = "";
            // An empty or blank input shows the hint text and leaves the results empty.
            if (input == "")
            {
                tblockSearchInfoSearch.Text = TextOfCurrentLanguage("tblockSearchInfoSearch");
                return;
            }

            int found = 0;
            // The index i follows the tab order, so listAllTextBlocks[i + 2] skips the two leading
            // tabs the same way SelectedSection does.
            for (int i = 0; i < listSections.Count; i++)
            {
                Section sec = listSections[i];
                List<string> texts = new List<string>();
                sec.Labels.ForEach(lbl => texts.Add(lbl.Content.ToString()));
                sec.CheckBoxes.ForEach(chk => texts.Add(chk.Content.ToString()));
                // Both check box dictionaries are searched as well as the plain lists, and every
                // Content must be non-null for ToString.
                foreach (List<CheckBox> chkList in sec.DictStringListChk.Values)
                {
                    chkList.ForEach(chk => texts.Add(chk.Content.ToString()));
                }
                foreach (List<CheckBox> chkList in sec.DictStringListChk2PESC.Values)
                {
                    chkList.ForEach(chk => texts.Add(chk.Content.ToString()));
                }
                foreach (ComboBox cmb in sec.ComboBoxes)
                {
                    foreach (ComboBoxItem item in cmb.Items)
                    {
                        if (item.Tag.ToString() != sSkip)
                        {
                            texts.Add(item.Content.ToString());
                        }
                    }
                }

                foreach (string text in texts)
                {
                    // Each matching text adds one line and one count, so a text found in two
                    // places is listed twice; the input "tel" matches "Telemetry".
                    if (text.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        tblockSearchFoundSearch.Text += listAllTextBlocks[i + 2].Text + ": " + text + "\n";
                        found++;
                    }
                }
            }
            tblockSearchInfoSearch.Text = input + ": " + found;
        }

        private void btnClearSearch_Click(object sender, RoutedEventArgs e)
        {
            tboxSearchSearch.Text = "";
            tblockSearchInfoSearch.Text = "";
            tblockSearchFoundSearch.Text = "";
        }

        #endregion
    }
}
