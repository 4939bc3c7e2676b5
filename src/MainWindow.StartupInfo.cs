/*
 * Gathers startup facts and small helpers for the main window: it derives section display names
 * from their search strings, checks the disk for Windows Terminal and PowerShell executables, and
 * records the CPU architecture and the program folder. It also sets a process-wide tooltip display
 * time and builds one skip string per language from JSON files. Results go into window fields that
 * other parts of the class share, so readers of those fields depend on these methods having run
 * first. LoadAndSetupStringSkipVariables needs listSSWLanguage filled beforehand and pairs its
 * lists by index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Net.NetworkInformation;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Threading;
using File = System.IO.File;
using MessageBox = System.Windows.MessageBox;
using Newtonsoft.Json;
using Font = System.Drawing.Font;
using Label = System.Windows.Controls.Label;
using MessageBoxResult = System.Windows.MessageBoxResult;
using Orientation = System.Windows.Controls.Orientation;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;
using Size = System.Drawing.Size;
using TextBox = System.Windows.Controls.TextBox;
using ToolTipService = System.Windows.Controls.ToolTipService;
using ListBox = System.Windows.Controls.ListBox;
using Window = System.Windows.Window;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ModernWpf;
using System.Security.RightsManagement;

namespace IxraTro {
    /// <summary>
    /// Позиция взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window {

        #region RemoveAllHyphen function
        /// <summary>
        /// Every hyphen is removed, so "a-b-c" becomes "abc". A null input throws from Replace.
        /// </summary>
        public string RemoveAllHyphen(string sInput) {
            return sInput.Replace("-", "");
        }
        #endregion

        #region AddSep
        private void AddSep(string currentFunction, System.Windows.Controls.StackPanel sp) {
            // A separator is added only when currentFunction appears in lstLastFunction. Otherwise
            // the panel is left unchanged.
            if (lstLastFunction.Contains(currentFunction)) {
                // The separator is transparent, so it draws nothing. Its 100-unit left, top and
                // bottom margins act as empty space in the panel.
                Separator separator1 = new Separator {
                    Margin = new Thickness(100, 100, 0, 100),
                    Background = System.Windows.Media.Brushes.Transparent
                };
                sp.Children.Add(separator1);
            }
        }
        #endregion

        // L O A D   V A R I O U S   I N F O
        private void GetNamesOfSections() {
            // Pure name of sections
            sInitialActions = initialActionsSec.FindString.Substring(initialActionsSec.FindString.IndexOf(" ")).Trim();
            // Each name is the text after the first space of FindString, trimmed, so "## System
            // Protection" gives "System Protection". A FindString with no space makes IndexOf
            // return -1, and Substring then throws ArgumentOutOfRangeException.
            sSystemProtection = systemProtectionSec.FindString.Substring(systemProtectionSec.FindString.IndexOf(" ")).Trim();
            sPrivacyTelemetry = privacyTelemetrySec.FindString.Substring(privacyTelemetrySec.FindString.IndexOf(" ")).Trim();
            sUIPersonalization = uiPersonalizationSec.FindString.Substring(uiPersonalizationSec.FindString.IndexOf(" ")).Trim();
            sOneDrive = oneDriveSec.FindString.Substring(oneDriveSec.FindString.IndexOf(" ")).Trim();
            sSystem = systemSec.FindString.Substring(systemSec.FindString.IndexOf(" ")).Trim();
            sWSL = wslSec.FindString.Substring(wslSec.FindString.IndexOf(" ")).Trim();
            sUWPApps = uwpAppsSec.FindString.Substring(uwpAppsSec.FindString.IndexOf(" ")).Trim();
            sGaming = gamingSec.FindString.Substring(gamingSec.FindString.IndexOf(" ")).Trim();
            sScheduledTasks = scheduledTasksSec.FindString.Substring(scheduledTasksSec.FindString.IndexOf(" ")).Trim();
            sMicrosoftDefenderSecurity = defenderSecuritySec.FindString.Substring(defenderSecuritySec.FindString.IndexOf(" ")).Trim();
            sContextMenu = contextMenuSec.FindString.Substring(contextMenuSec.FindString.IndexOf(" ")).Trim();
            sUpdatePolicies = updatePoliciesSec.FindString.Substring(updatePoliciesSec.FindString.IndexOf(" ")).Trim();
        }
        #region CheckIfWindowsTerminalInstalled
        private void CheckIfWindowsTerminalInstalled() {

            // The flag reflects only whether a file exists at wtFileExeLocation at the moment of
            // this call.
            if (CheckFileExists(wtFileExeLocation)) {
                boolWTInstalled = true;
            } else {
                boolWTInstalled = false;
            }
        }
        #endregion

        #region Link - Hyperlink_RequestNavigate
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e) {
            // The link's URI text is passed to Process.Start as the thing to launch.
            Process.Start(new ProcessStartInfo(e.Uri.ToString()));
        }
        #endregion

        #region GetFolderPathOfWrapperProgram
        private void GetFolderPathOfWrapperProgram() {
            // BaseDirectory is the folder the program was loaded from, not the current working
            // directory.
            sswEXEfolderPath = System.AppDomain.CurrentDomain.BaseDirectory;
        }
        #endregion

        #region SetUpWrapperWindowSizeChangedFunction
        private void SetUpWrapperWindowSizeChangedFunction() {
            // Each call subscribes the handler again, so two calls would run SSWWindowChanges
            // twice per resize.
            this.SizeChanged += SSWWindowChanges;
        }
        #endregion

        #region AssignScriptTopDefaultToScriptTop
        private void AssignScriptTopDefaultToScriptTop() {
            // Resets scriptTop to its default value.
            scriptTop = scriptTopDefault;
        }
        #endregion

        #region Set Tooltip duration
        void SetToolTipDuration() {
            // Seconds become milliseconds, so 2.5 gives 2500. Math.Abs turns a negative setting
            // into a positive duration.
            int toolTipDurationInt = Math.Abs(Convert.ToInt32(toolTipDurationInSeconds * 1000));

            // Overriding metadata on DependencyObject changes the default for every element in the
            // process. WPF throws if metadata for that type is overridden a second time.
            ToolTipService.ShowDurationProperty.OverrideMetadata(
                typeof(DependencyObject), new FrameworkPropertyMetadata(toolTipDurationInt));
        }
        #endregion

        #region Cpu Architecture
        private void GetCpuArch() {

            cpuArch = RuntimeInformation.ProcessArchitecture.ToString(); // this will return X86, X64, Arm or Arm64
            // Upper-casing normalises the enum text, so "Arm64" becomes "ARM64" and "X64" stays
            // "X64".
            cpuArch = cpuArch.ToUpper();
        }
        #endregion

        #region GetPowerShellVersionsInstalled - check if PowerShell is installed to apply some changes to the wrapper script
        private void GetPowerShellVersionsInstalled() {
            // %ProgramW6432% names the 64-bit Program Files folder even from a 32-bit process. If
            // the variable is undefined, the text stays unexpanded and the file check fails.
            string wow6432LocationOfPS7 = Environment.ExpandEnvironmentVariables("%ProgramW6432%");
            string powerShellFileLocation = wow6432LocationOfPS7 + @"\PowerShell\7\pwsh.exe";

            // The result is stored as the string "yes" or "no", not as a bool, and the same holds
            // for 5.1 below.
            if (CheckFileExists(powerShellFileLocation)) {
                //Windows PowerShell 7 is installed
                powerShellVersion7Installed = "yes";
            } else {
                //Windows PowerShell 7 is NOT installed
                powerShellVersion7Installed = "no";
            }

            string sdir = Environment.SystemDirectory;
            powerShellFileLocation = sdir + @"\WindowsPowerShell\v1.0\powershell.exe";

            if (CheckFileExists(powerShellFileLocation)) {
                //Windows PowerShell 5.1 is installed
                powerShellVersion5_1Installed = "yes";
            } else {
                // Windows PowerShell 5.1 is NOT installed
                powerShellVersion5_1Installed = "no";
            }
        }


        #endregion

        #region Skip variable - load skip variable from JSON file
        void LoadAndSetupStringSkipVariables() {

            // Get all names of languages and folders

            List<string> lstLanguageCodes = new List<string>();
            List<string> lstLanguageFolders = new List<string>();

            // Codes and folders are filled in the same order, so index i names the same language
            // in both lists.
            foreach (SSWLanguage ssw in listSSWLanguage) {

                lstLanguageCodes.Add(ssw.Code);
                lstLanguageFolders.Add(ssw.Folder);
            }
            string folderName = @"Localizations\";
            string fileName = @"\tag.json";
            List<string> lstFinalPathOfLanguageFile = new List<string>();
            string s = "";
            foreach (var item in lstLanguageFolders) {

                // A folder "en" gives "Localizations\en\tag.json". This is a relative path,
                // resolved against the current working directory, not against sswEXEfolderPath.
                s = folderName + item + fileName;

                lstFinalPathOfLanguageFile.Add(s);
            }
            foreach (var item in lstFinalPathOfLanguageFile) {

                // A missing, empty or malformed file gives an empty dictionary, so the i-th
                // dictionary stays the i-th language's; a missing file shows no message.
                Dictionary<string, string> dictStrStr = new Dictionary<string, string>();
                if (CheckFileExists(item)) {

                    using (StreamReader reader = new StreamReader(item)) {
                        string fileContent = reader.ReadToEnd();
                        try {
                            // DeserializeObject returns null for empty or "null" content, and the
                            // ?? keeps the empty dictionary in that case.
                            dictStrStr = JsonConvert.DeserializeObject<Dictionary<string, string>>(fileContent) ?? dictStrStr;
                        } catch (JsonReaderException jex) {
                            // A malformed file is reported, and the remaining files still load.
                            ModernWpf.MessageBox.Show("ERROR! in JSON file: " + item + ": " + jex.Message);
                        } catch (JsonSerializationException jex) {
                            ModernWpf.MessageBox.Show("ERROR! in JSON file: " + item + ": " + jex.Message);
                        }
                    }


                }
                listDictStrStrSkipVariables.Add(dictStrStr);


            }
            try {
                // Pairing by index: the i-th dictionary belongs to the i-th language in
                // listSSWLanguage.
                for (int i = 0; i < listDictStrStrSkipVariables.Count; i++) {

                    string sLangCode = lstLanguageCodes[i];

                    Dictionary<string, string> varDictTemp = listDictStrStrSkipVariables[i];
                    // A file without the skip key shows the key itself, as every missing key does.
                    string skip = varDictTemp.ContainsKey(sSkip) ? varDictTemp[sSkip] : sSkip;

                    // A duplicate language code makes Add throw ArgumentException, which the
                    // JsonReaderException handler below does not catch.
                    dictStrStrSkipVariables.Add(sLangCode, skip);
                    // listStringSkip gets the skip values in language order, while the dictionary
                    // gives lookup by code. Both lists are appended to and not cleared, so a
                    // second run adds entries again.
                    listStringSkip.Add(skip);
                }
            } catch (JsonReaderException jex) {
                ModernWpf.MessageBox.Show("ERROR! " + jex.Message);
            }


        }
        #endregion

    }
}
