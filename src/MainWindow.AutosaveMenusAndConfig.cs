/*
 * Builds and saves the PowerShell script, builds the scale menus, and loads the wrapper JSON files
 * for the main window. A one-second dispatcher timer counts the autosave interval down, shows the
 * countdown as mm:ss in the Autosave menu header, and writes the composed script to a dated,
 * per-user .ps1 file when it reaches zero. ComposeScript assembles the script from a header, the
 * before-lines, the script top with the Initial Actions region spliced in, the regions from System
 * Protection on, and the after-lines. The menu builders turn lists of scale objects into MenuItems
 * whose Click handlers live on those objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ModernWpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Security.Principal;


namespace IxraTro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        private void SetUpAutoSaveTimer()
        {
            // This constructor overload starts the timer at once, ticking every second on the
            // application dispatcher at Background priority.
            autoSaveTimer = new DispatcherTimer(
                    new TimeSpan(0, 0, 1),
                    DispatcherPriority.Background,
                    new EventHandler(DoAutoSave),
                    Application.Current.Dispatcher);
            // Stops the timer that the constructor started, so no countdown runs until autosave is
            // switched on elsewhere.
            autoSaveTimer.IsEnabled = false;
        }

        private void DoAutoSave(object sender, EventArgs e)
        {
            // Each tick takes one second off the countdown until it reaches zero; the zero tick
            // saves instead of counting.
            if (autosaveIntervalInSeconds > 0)
            {
                autosaveIntervalInSeconds--;
                // Example: 125 left becomes 124 after the decrement, giving minutes 2 and seconds
                // 4.
                int minutes = autosaveIntervalInSeconds / 60;
                int seconds = autosaveIntervalInSeconds % 60;
                string stringMinutes = "";
                string stringSeconds = "";
                // Single digits get a leading zero, so 2 and 4 show as "02:04"; minutes of three
                // or more digits are shown unpadded.
                if (minutes.ToString().Length == 1)
                {
                    stringMinutes = "0" + minutes.ToString();
                }
                else
                {
                    stringMinutes = minutes.ToString();
                }
                if (seconds.ToString().Length == 1)
                {
                    stringSeconds = "0" + seconds.ToString();
                }
                else
                {
                    stringSeconds = seconds.ToString();
                }
                menuAutosave.Header = stringTimerMenuAutosaveHeader + " - " + String.Format("{0}:{1}", stringMinutes, stringSeconds);
            }
            else
            {
                // The script is written only after a PS1 was opened successfully; the countdown
                // restarts either way.
                if (boolOpenPS1Successful == true)
                {
                    // The user name after its last "\": a domain account "DOMAIN\user" would
                    // otherwise point the path into a folder that does not exist.
                    string currentLoggedOnUser = WindowsIdentity.GetCurrent().Name;
                    currentLoggedOnUser = currentLoggedOnUser.Substring(currentLoggedOnUser.LastIndexOf(@"\") + 1);
                    // The date has no time part, so every save by the same user on the same day
                    // gets the same path.
                    string formattedDate = DateTime.Now.ToString(@"yyyy_MM_dd");
                    string tmpSaveFilename = parentFolder + @"\" + autosaveFilename;
                    string autosaveFileFullPath = tmpSaveFilename + "_" + formattedDate + "_" + currentLoggedOnUser + ".ps1";
                    // The header inside the script names only the file, not its folder.
                    WriteToFile(autosaveFileFullPath, ComposeScript(Path.GetFileName(autosaveFileFullPath)));
                    tblckStatusBarMessage.Text = stringTimerMenuAutosaveHeader + " " + autosaveFileFullPath;
                }
                // The counter is zero here, so this restarts the countdown at the full interval.
                autosaveIntervalInSeconds = autosaveIntervalInSeconds + autosaveIntervalInSecondsCopyToAdd;
            }
        }

        /// <summary>
        /// The whole script as Run, Export, Autosave and the console tab write it: the header
        /// naming fileName, the before-lines, the script top with the Initial Actions region, the
        /// other regions and the after-lines.
        /// </summary>
        private string ComposeScript(string fileName)
        {
            // Runs before the section output calls and CreateOutput below.
            FalseAllVariablesBooleanForOutput();
            DateTime dateTime = DateTime.Now;
            string currentFormattedDateTime = dateTime.ToString();
            string currentLoggedOnUser = WindowsIdentity.GetCurrent().Name;
            string machineName = Environment.MachineName;
            // Only when the name contains the machine name, as a local account does, is the part
            // up to the first backslash cut off; a name without it is kept whole, unlike the
            // autosave path, which always keeps only the part after the last backslash.
            if (currentLoggedOnUser.ToLower().Contains(machineName.ToLower()))
            {
                currentLoggedOnUser = currentLoggedOnUser.Substring(currentLoggedOnUser.IndexOf(@"\") + 1);
            }
            string writeText = "";
            // The first line names the Windows version and tells readers of the script not to
            // remove it.
            writeText = writeText + "#For Windows:" + windowsOSVersion + @": DO NOT REMOVE THIS LINE!" + "\n\n";
            string startLine =      "##################################################" + "\n";
            string stringFileName = "# File: " + fileName + "\n";
            string stringUsername = "# Network\\User Name: " + currentLoggedOnUser + "\n";
            string stringComputer = "# Computer Name: " + machineName + "\n";
            string stringDateTime = "# Date & Time: " + currentFormattedDateTime + "\n";
            string endLine =        "##################################################" + "\n\n";
            
            writeText = writeText + startLine + stringFileName + stringUsername + stringComputer + stringDateTime + endLine;

            // With any before-lines, the block starts with one newline and empty items are
            // skipped.
            if (listStringBefore.Count > 0)
            {
                writeText = writeText + Environment.NewLine;
                foreach (string item in listStringBefore)
                {
                    if (item.Length > 0)
                    {
                        writeText = writeText + item;
                        // An item is followed by a newline unless its text equals the text of the
                        // list's last item.
                        if (item != listStringBefore[listStringBefore.Count() - 1])
                        {
                            writeText = writeText + Environment.NewLine;
                        }
                    }
                }
                // The top of the script starts on a line of its own.
                writeText = writeText + Environment.NewLine;
            }
            // Both section passes must run before CreateOutput, which the two extractions below
            // read.
            OutputUncommentedSelectedAllSections();
            OutputCommentedUnselectedAllSections();
            string outputString = CreateOutput();
            // Takes the text between the end of the start marker and the start of the end marker.
            // Example: output "AxyzB" with markers "A" and "B" gives start 0 + 1 = 1 and length 4
            // - 0 - 1 = 3, so "xyz". Both markers must be present, with the start marker first, or
            // Substring throws ArgumentOutOfRangeException.
            string outputStringInitialActionsRegion = outputString.Substring(outputString.IndexOf(startLineRegionInitialActions) + startLineRegionInitialActions.Length, outputString.IndexOf(endLineRegionInitialActions) - outputString.IndexOf(startLineRegionInitialActions) - startLineRegionInitialActions.Length);
            string tmpScriptTopString = scriptTop;
            string part1 = lineToFindInPS1ToGetTopOfScriptTopLine; //This line exists so is the beginning of where to insert the uncommented order
            string part2 = lineToFindInPS1ToGetTopOfScriptBottomLine; //This line exists so is the end of where to insert the uncommented order

            // Keeps scriptTop up to and including the part1 marker, then continues from the part2
            // marker, marker included. The text between them is replaced by the Initial Actions
            // region, so both markers must be in scriptTop.
            string stringPart1 = tmpScriptTopString.Substring(0, tmpScriptTopString.IndexOf(part1) + part1.Length);
            string stringPart2 = tmpScriptTopString.Substring(tmpScriptTopString.IndexOf(part2));
            string newScriptTopString = stringPart1 + outputStringInitialActionsRegion + stringPart2;
            writeText = writeText + newScriptTopString;

            // Appends everything from the System Protection start marker to the end of the output,
            // the marker included.
            string outputStringSystemProtectionRegion = outputString.Substring(outputString.IndexOf(startLineRegionSystemProtection));
            writeText = writeText + outputStringSystemProtectionRegion;

            // After-lines are joined the same way as before-lines, but with no newline added
            // before or after the block.
            if (listStringAfter.Count > 0)
            {
                foreach (string item in listStringAfter)
                {
                    if (item.Length > 0)
                    {
                        writeText = writeText + item;
                        if (item != listStringAfter[listStringAfter.Count() - 1])
                        {
                            writeText = writeText + Environment.NewLine;
                        }
                    }
                }
            }

            return writeText;
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Opening the console tab regenerates the script output through the same handler as
            // the output button, with a null sender.
            if (tabConsoleOutput.IsSelected == true)
            {
                if(boolAlreadyRefreshed == false)
                {
                    OutputPowerShell_Click(null, new RoutedEventArgs());
                    boolAlreadyRefreshed = false;
                }
            }
            else
            {
                // Leaving the console tab clears the flag, so the next visit regenerates.
                boolAlreadyRefreshed = false;
            }
        }

        
        /// <summary>
        /// Parses the scale entries from arrayJSONWTS, which is read dynamically, into
        /// SSWToolTipScale objects; the menu is built afterwards by
        /// SetupWrapperToolTipScaleMakeMenu. This also empties the menu and its item list, so the
        /// menu builder has to run after it.
        /// </summary>
        public void SetupWrapperToolTipScaleMakeList()
        {
            menuToolTips.Items.Clear();
            listMenuItemTS = new List<MenuItem>();
            foreach (dynamic itemJSONWTS in arrayJSONWTS)
            {
                try
                {
                    JArray jarrayHeaders = new JArray();
                    // An entry without Header leaves the array empty, so it adds no objects.
                    if (itemJSONWTS.Header != null)
                    {
                        jarrayHeaders = itemJSONWTS.Header;
                    }
                    foreach (JToken item in jarrayHeaders)
                    {
                        SSWToolTipScale ssws = new SSWToolTipScale(item.ToString());
                        listSSWToolTipScale.Add(ssws);
                    }
                }
                catch (Exception excToolTipScale)
                {
                    // A bad entry shows its JSON and the error, and the loop goes on with the next
                    // entry.
                    ModernWpf.MessageBox.Show("Error: " + itemJSONWTS.ToString() + " : " + excToolTipScale.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Rebuilds the tool-tip menu from listSSWToolTipScale; listMenuItemTS keeps the new items
        /// in the order they were added to the menu.
        /// </summary>
        public void SetupWrapperToolTipScaleMakeMenu()
        {
            menuToolTips.Items.Clear();
            listMenuItemTS = new List<MenuItem>();
            foreach (SSWToolTipScale item in listSSWToolTipScale)
            {
                MenuItem mItem = new MenuItem();
                mItem.Header = item.Header.ToString();
                mItem.DataContext = item;
                // Each menu item runs the Click handler of its own scale object, which is also its
                // DataContext.
                mItem.Click += item.ToolTipScaleFunction;
                menuToolTips.Items.Add(mItem);
                listMenuItemTS.Add(mItem);
            }
        }

        /// <summary>
        /// Passing false reuses the OSLanguage already set instead of reading the system language
        /// again.
        /// </summary>
        public void SetupWrapperWindowScaleMakeMenu(bool getLanguageTF = true)
        {
            if (getLanguageTF)
            {
                GetLanguageTwoCharacterOfCurrentOperatingSystem();
            }
            menuWindowScale.Items.Clear();
            listMenuItemWS = new List<MenuItem>();
            // Items coded with the current OS language and items coded "en" are both added, so a
            // German system lists the "de" and the "en" entries.
            foreach (SSWWindowScale item in listSSWWindowScale)
            {
                if (OSLanguage.Trim() == item.Code.ToString().Trim())
                {
                    MenuItem mItem = new MenuItem();
                    string setHeader = "";
                    // Header must parse as an integer. Values below 100 get the scale-down label,
                    // exactly 100 the plain scale label, and above 100 the scale-up label, so 80
                    // shows as sScaleDown + " 80%".
                    if (int.Parse(item.Header.ToString()) < 100)
                    {
                        setHeader = setHeader + sScaleDown + " " + item.Header.ToString() + "%";
                    }
                    else if (int.Parse(item.Header.ToString()) == 100)
                    {
                        setHeader = setHeader + sScale + " " + item.Header.ToString() + "%";
                    }
                    else
                    {
                        setHeader = setHeader + sScaleUp + " " + item.Header.ToString() + "%";
                    }
                    mItem.Header = setHeader;
                    mItem.DataContext = item;
                    mItem.Click += item.WindowScaleFunction;
                    menuWindowScale.Items.Add(mItem);
                    listMenuItemWS.Add(mItem);
                }
                else if ("en" == item.Code.ToString().Trim())
                {
                    MenuItem mItem = new MenuItem();
                    string setHeader = "";
                    if (int.Parse(item.Header.ToString()) < 100)
                    {
                        setHeader = setHeader + sScaleDown + " " + item.Header.ToString() + "%";
                    }
                    else if (int.Parse(item.Header.ToString()) == 100)
                    {
                        setHeader = setHeader + sScale + " " + item.Header.ToString() + "%";
                    }
                    else
                    {
                        setHeader = setHeader + sScaleUp + " " + item.Header.ToString() + "%";
                    }
                    mItem.Header = setHeader;
                    mItem.DataContext = item;
                    mItem.Click += item.WindowScaleFunction;
                    menuWindowScale.Items.Add(mItem);
                    listMenuItemWS.Add(mItem);
                }
            }
        }
        /// <summary>
        /// Rebuilds the font-scale menu from listSSWFontScale, wiring each item's Click to its own
        /// scale object.
        /// </summary>
        public void SetupWrapperFontScaleMakeMenu()
        {
            menuFontScale.Items.Clear();
            listMenuItemFS = new List<MenuItem>();
            foreach (SSWFontScale item in listSSWFontScale)
            {
                MenuItem mItem = new MenuItem();
                mItem.Header = item.Header.ToString();
                mItem.DataContext = item;
                mItem.Click += item.FontScaleFunction;
                menuFontScale.Items.Add(mItem);
                listMenuItemFS.Add(mItem);
            }
        }
        /// <summary>
        /// Picks the message-box texts for the OS language; false skips looking the language up
        /// again.
        /// </summary>
        private void GetLanguageStartupLoadStringsForMessageBoxBasedOnLanguage(bool getLanguageTF = true)
        {
            if (getLanguageTF)
            {
                GetLanguageTwoCharacterOfCurrentOperatingSystem();
            }
            // ru and de select translated messages. Any other language takes the EN variants, so
            // a switch back from another language shows English again.
            if (OSLanguage == @"ru")
            {
                messageBoxDoesNotExist = messageBoxDoesNotExistRU;
                messageBoxFilesMissingClose = messageBoxFilesMissingCloseRU;
                messageBoxMaybeFilesNotUnzippedProperly = messageBoxMaybeFilesNotUnzippedProperlyRU;
                messageBoxYourWindowsIsNotCompatible = messageBoxYourWindowsIsNotCompatibleRU;
            }
            else if (OSLanguage == @"de")
            {
                messageBoxDoesNotExist = messageBoxDoesNotExistDE;
                messageBoxFilesMissingClose = messageBoxFilesMissingCloseDE;
                messageBoxMaybeFilesNotUnzippedProperly = messageBoxMaybeFilesNotUnzippedProperlyDE;
                messageBoxYourWindowsIsNotCompatible = messageBoxYourWindowsIsNotCompatibleDE;
            }
            else
            {
                messageBoxDoesNotExist = messageBoxDoesNotExistEN;
                messageBoxFilesMissingClose = messageBoxFilesMissingCloseEN;
                messageBoxMaybeFilesNotUnzippedProperly = messageBoxMaybeFilesNotUnzippedProperlyEN;
                messageBoxYourWindowsIsNotCompatible = messageBoxYourWindowsIsNotCompatibleEN;
            }
        }

        private void SetPathsForImportantFiles()
        {            
            // Joins folder and name with a backslash; the file is not checked for existence here.
            pathPsd1Filename = folderPsd1Filename + @"\" + psd1Filename;
        }

        private void LoadWrapperConfigJson()
        {
            //opening JSON file
            if (CheckFileExists(wrapperConfigJSONFilename))
            {
                // The reader is disposed when the block ends, whether or not parsing succeeds.
                using (StreamReader r = new StreamReader(wrapperConfigJSONFilename))
                {
                    string json = r.ReadToEnd();
                    try
                    {
                        // Deserializing without a target type yields a Json.NET token tree, which
                        // the code reads dynamically. On a JSON syntax error arrayJSONWC keeps its
                        // previous value.
                        arrayJSONWC = JsonConvert.DeserializeObject(json);
                    }
                    catch (JsonReaderException jsonReaderException)
                    {
                        ModernWpf.MessageBox.Show(@"ERROR! in JSON file: " + wrapperConfigJSONFilename + ": " + jsonReaderException.Message);
                    }
                }
            }
            else
            {
                // A missing file only shows a message, and the config array is left as it was.
                ModernWpf.MessageBox.Show(wrapperConfigJSONFilename + @" " + messageBoxDoesNotExist);
            }
        }
        private void LoadWrapperLocalizationsJson()
        {
            //opening JSON file
            if (CheckFileExists(wrapperLocalizationsJSONFilename))
            {
                // Same steps as the config loader, filling arrayJSONWL instead.
                using (StreamReader r = new StreamReader(wrapperLocalizationsJSONFilename))
                {
                    string json = r.ReadToEnd();
                    try
                    {
                        arrayJSONWL = JsonConvert.DeserializeObject(json);
                    }
                    catch (JsonReaderException jsonReaderException)
                    {
                        ModernWpf.MessageBox.Show(@"ERROR! in JSON file: " + wrapperLocalizationsJSONFilename + ": " + jsonReaderException.Message);
                    }
                }
            }
            else
            {
                // A missing localizations file is reported the same way, with the
                // language-dependent "does not exist" text.
                ModernWpf.MessageBox.Show(wrapperLocalizationsJSONFilename + @" " + messageBoxDoesNotExist);
            }
        }
    }
}
