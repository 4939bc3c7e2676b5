/*
 * Loads a PowerShell script and its module file, checks that both exist and reads the Windows
 * version, LTSC year and ARM flag from the module. It then cuts the script text into a top part
 * and one string per section, storing each in that Section's SelectString. Which sections get cut,
 * and in what chain, depends on the version. Other methods walk listSections and set combo boxes
 * and check boxes to match each section's selection collections. The set-association handlers keep
 * systemSec.SelectDictStringListStringSA and each row's name combo box in step, using keys of the
 * form function name, a dash and a number. The last pair of methods switches the same menus and
 * buttons off and on.
 */
using Microsoft.Win32;
using ModernWpf;
using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Interop;
using Path = System.IO.Path;
using MessageBox = ModernWpf.MessageBox;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region Main Methods
        /// <summary>
        /// Returns true only when both files exist, the loaded version matches one of the five
        /// branches below, and every split runs without throwing. A combination that matches no
        /// branch, such as Windows 10 with an unlisted LTSC year, returns false and shows no
        /// message.
        /// </summary>
        private bool OpenPs1File(string selectFileName)
        {
            // Reset first, so every path that does not reach the end of a successful branch
            // returns false.
            boolOpenPS1Successful = false;

            // Check if ps1 is there
            // And if Sophia.psm1 exists
            bool ps1Exists = CheckFileExists(selectFileName);
            // Both checks run before branching so that the else part can report which of the two
            // files is missing.
            bool psm1Exists = Psm1Exists(selectFileName);
            
            // Both flags are already computed, so the non-short-circuit & evaluates nothing extra
            // here.
            if (ps1Exists & psm1Exists)
            {
                // The whole script is kept in the shared field selectString, and every split below
                // reads from this same text.
                selectString = File.ReadAllText(selectFileName);

                // Find windows version & LTSC & ARM
                FindWindowsVersionAndLTSCAndARMVersionFromPsm1(selectFileName);

                // Putting the combination reading options
                string readString = selectString;

                #region On the selection mechanism
                //Windows Base
                //10    11
                //2019  2021  2024  ARM
                // Combinations are:
                //10
                //10 2019
                //10 2021
                //11
                //11 2024
                //11 ARM

                // At the end of regions, the index could pass the limit for an index for reasons of this if statement structure, hence try catch
                #endregion

                try
                {
                    // Windows 10 or 11 without LTSC or ARM
                    if ((win10or11Loaded == "10" | win10or11Loaded == "11") & LTSCYearLoaded == "" & ARMLoaded == "no")
                    {
                        // Split top of file
                        int topIndex = SubstractReturnBetween(readString, "#Requires -RunAsAdministrator");
                        // The top of the script runs from the requires line up to the start of the
                        // system protection region, with the search starting at topIndex.
                        scriptTop = FirstStringReturnBetween(readString, "#Requires -RunAsAdministrator", startLineRegionSystemProtection, topIndex);
                        // Removes startLineRegionSystemProtection.Length characters from the end,
                        // so scriptTop stops just before that marker. If the returned text is
                        // shorter than the marker, Substring throws and the catch reports the file
                        // as not compatible.
                        scriptTop = scriptTop.Substring(0, scriptTop.Length - startLineRegionSystemProtection.Length);

                        // Split other regions
                        for (int i = 0; i < listSections.Count - 1; i++)
                        {
                            // Each section runs from its own FindString to the next section's
                            // FindString. The loop stops one short of the end because the last
                            // entry has no following marker.
                            int index = SubstractReturn(readString, listSections[i].FindString);
                            listSections[i].SelectString = FirstStringReturn(readString, listSections[i].FindString, listSections[i + 1].FindString, index);
                        }

                        // Split last region independently
                        int lastIndex = SubstractReturn(readString, updatePoliciesSec.FindString);
                        // The update policies section has no following section, so it ends at
                        // endLineRegionUpdatePolicies instead.
                        updatePoliciesSec.SelectString = FirstStringReturn(readString, updatePoliciesSec.FindString, endLineRegionUpdatePolicies, lastIndex);

                        // Boolean for windows lts
                        boolLTSC = false;

                        // Make sure it's all cleared first
                        Clear();
                        // Success is set only after every split and the Clear call have finished
                        // without throwing.
                        boolOpenPS1Successful = true;
                    }
                    // Windows 11 ARM remains
                    else if (win10or11Loaded == "11" & ARMLoaded == "yes")
                    {
                        // Split top of file
                        int topIndex = SubstractReturnBetween(readString, "#Requires -RunAsAdministrator");
                        // The ARM branch splits the script exactly as the plain Windows 10 or 11
                        // branch does; only the version test that selects it is different.
                        scriptTop = FirstStringReturnBetween(readString, "#Requires -RunAsAdministrator", startLineRegionSystemProtection, topIndex);
                        scriptTop = scriptTop.Substring(0, scriptTop.Length - startLineRegionSystemProtection.Length);

                        // Split other regions
                        for (int i = 0; i < listSections.Count - 1; i++)
                        {
                            int index = SubstractReturn(readString, listSections[i].FindString);
                            listSections[i].SelectString = FirstStringReturn(readString, listSections[i].FindString, listSections[i + 1].FindString, index);
                        }

                        // Split last region independently
                        int lastIndex = SubstractReturn(readString, updatePoliciesSec.FindString);
                        updatePoliciesSec.SelectString = FirstStringReturn(readString, updatePoliciesSec.FindString, endLineRegionUpdatePolicies, lastIndex);

                        // Boolean for windows lts
                        boolLTSC = false;

                        // Make sure it's all cleared first
                        Clear();
                        boolOpenPS1Successful = true;
                    }
                    // Windows 10 LTSC 2019
                    else if (win10or11Loaded == "10" & LTSCYearLoaded == "2019")
                    {
                        // Split top of file
                        int topIndex = SubstractReturnBetween(readString, "#Requires -RunAsAdministrator");
                        // The LTSC branches name each section in a fixed chain instead of walking
                        // listSections. This lets a build leave some sections out, and each named
                        // section then ends where the next named one begins.
                        scriptTop = FirstStringReturnBetween(readString, "#Requires -RunAsAdministrator", startLineRegionSystemProtection, topIndex);
                        scriptTop = scriptTop.Substring(0, scriptTop.Length - startLineRegionSystemProtection.Length);

                        // Split other regions
                        int initialActionsSecIndex = SubstractReturn(readString, initialActionsSec.FindString);
                        // Initial actions end at the system protection marker; every later pair
                        // follows the same rule of "this FindString up to the next one in the
                        // chain".
                        initialActionsSec.SelectString = FirstStringReturn(readString, initialActionsSec.FindString, systemProtectionSec.FindString, initialActionsSecIndex);
                        // Splitting system protection region
                        int systemProtectionSecSecIndex = SubstractReturn(readString, systemProtectionSec.FindString);
                        systemProtectionSec.SelectString = FirstStringReturn(readString, systemProtectionSec.FindString, privacyTelemetrySec.FindString, systemProtectionSecSecIndex);
                        int privacyTelemetrySecIndex = SubstractReturn(readString, privacyTelemetrySec.FindString);
                        privacyTelemetrySec.SelectString = FirstStringReturn(readString, privacyTelemetrySec.FindString, uiPersonalizationSec.FindString, privacyTelemetrySecIndex);
                        int uiPersonalizationSecSecIndex = SubstractReturn(readString, uiPersonalizationSec.FindString);                        
                        // In the 2019 chain there is no WSL or gaming section, so system runs
                        // straight on to scheduled tasks.
                        uiPersonalizationSec.SelectString = FirstStringReturn(readString, uiPersonalizationSec.FindString, systemSec.FindString, uiPersonalizationSecSecIndex);
                        int systemSecIndex = SubstractReturn(readString, systemSec.FindString);
                        // Sections left out of this chain are not assigned here and keep whatever
                        // SelectString they had before.
                        systemSec.SelectString = FirstStringReturn(readString, systemSec.FindString, scheduledTasksSec.FindString, systemSecIndex);
                        int scheduledTasksSecIndex = SubstractReturn(readString, scheduledTasksSec.FindString);
                        scheduledTasksSec.SelectString = FirstStringReturn(readString, scheduledTasksSec.FindString, defenderSecuritySec.FindString, scheduledTasksSecIndex);
                        int defenderSecuritySecIndex = SubstractReturn(readString, defenderSecuritySec.FindString);                        
                        defenderSecuritySec.SelectString = FirstStringReturn(readString, defenderSecuritySec.FindString, contextMenuSec.FindString, defenderSecuritySecIndex);
                        int contextMenuSecIndex = SubstractReturn(readString, contextMenuSec.FindString);
                        // Context menu ends at the update policies marker, which is then split on
                        // its own below.
                        contextMenuSec.SelectString = FirstStringReturn(readString, contextMenuSec.FindString, updatePoliciesSec.FindString, contextMenuSecIndex);

                        // Split last region independently
                        int updatePoliciesSecIndex = SubstractReturn(readString, updatePoliciesSec.FindString);
                        updatePoliciesSec.SelectString = FirstStringReturn(readString, updatePoliciesSec.FindString, endLineRegionUpdatePolicies, updatePoliciesSecIndex);

                        // Boolean for windows lts
                        boolLTSC = true;

                        // Make sure it's all cleared first
                        Clear();
                        boolOpenPS1Successful = true;
                    }
                    // Windows 10 LTSC 2021
                    else if (win10or11Loaded == "10" & LTSCYearLoaded == "2021")
                    {
                        // Split top of file
                        int topIndex = SubstractReturnBetween(readString, "#Requires -RunAsAdministrator");
                        // The 2021 chain matches the 2019 one except that WSL and gaming sit
                        // between system and scheduled tasks.
                        scriptTop = FirstStringReturnBetween(readString, "#Requires -RunAsAdministrator", startLineRegionSystemProtection, topIndex);
                        scriptTop = scriptTop.Substring(0, scriptTop.Length - startLineRegionSystemProtection.Length);

                        // Split other regions
                        int initialActionsSecIndex = SubstractReturn(readString, initialActionsSec.FindString);
                        initialActionsSec.SelectString = FirstStringReturn(readString, initialActionsSec.FindString, systemProtectionSec.FindString, initialActionsSecIndex);
                        // Splitting system protection region
                        int systemProtectionSecSecIndex = SubstractReturn(readString, systemProtectionSec.FindString);                        
                        systemProtectionSec.SelectString = FirstStringReturn(readString, systemProtectionSec.FindString, privacyTelemetrySec.FindString, systemProtectionSecSecIndex);
                        int privacyTelemetrySecIndex = SubstractReturn(readString, privacyTelemetrySec.FindString);                        
                        privacyTelemetrySec.SelectString = FirstStringReturn(readString, privacyTelemetrySec.FindString, uiPersonalizationSec.FindString, privacyTelemetrySecIndex);
                        int uiPersonalizationSecSecIndex = SubstractReturn(readString, uiPersonalizationSec.FindString);                        
                        uiPersonalizationSec.SelectString = FirstStringReturn(readString, uiPersonalizationSec.FindString, systemSec.FindString, uiPersonalizationSecSecIndex);
                        int systemSecIndex = SubstractReturn(readString, systemSec.FindString);                        
                        // Here system ends at the WSL marker instead of scheduled tasks.
                        systemSec.SelectString = FirstStringReturn(readString, systemSec.FindString, wslSec.FindString, systemSecIndex);
                        int wslSecIndex = SubstractReturn(readString, wslSec.FindString);
                        // WSL ends at gaming, and gaming ends at scheduled tasks, which keeps the
                        // chain unbroken.
                        wslSec.SelectString = FirstStringReturn(readString, wslSec.FindString, gamingSec.FindString, wslSecIndex);
                        int gamingSecSecIndex = SubstractReturn(readString, gamingSec.FindString);
                        gamingSec.SelectString = FirstStringReturn(readString, gamingSec.FindString, scheduledTasksSec.FindString, gamingSecSecIndex);
                        int scheduledTasksSecIndex = SubstractReturn(readString, scheduledTasksSec.FindString);
                        scheduledTasksSec.SelectString = FirstStringReturn(readString, scheduledTasksSec.FindString, defenderSecuritySec.FindString, scheduledTasksSecIndex);
                        int defenderSecuritySecIndex = SubstractReturn(readString, defenderSecuritySec.FindString);                        
                        defenderSecuritySec.SelectString = FirstStringReturn(readString, defenderSecuritySec.FindString, contextMenuSec.FindString, defenderSecuritySecIndex);
                        int contextMenuSecIndex = SubstractReturn(readString, contextMenuSec.FindString);
                        contextMenuSec.SelectString = FirstStringReturn(readString, contextMenuSec.FindString, updatePoliciesSec.FindString, contextMenuSecIndex);

                        // Split last region independently
                        int updatePoliciesSecIndex = SubstractReturn(readString, updatePoliciesSec.FindString);
                        updatePoliciesSec.SelectString = FirstStringReturn(readString, updatePoliciesSec.FindString, endLineRegionUpdatePolicies, updatePoliciesSecIndex);

                        // Boolean for windows lts
                        boolLTSC = true;

                        // Make sure it's all cleared first
                        Clear();
                        boolOpenPS1Successful = true;
                    }
                    // Windows 11 LTSC 2024
                    else if (win10or11Loaded == "11" & LTSCYearLoaded == "2024")
                    {
                        // Split top of file
                        int topIndex = SubstractReturnBetween(readString, "#Requires -RunAsAdministrator");
                        // The 2024 chain uses the same section order as 2021, so a change to one
                        // of the two usually belongs in the other as well.
                        scriptTop = FirstStringReturnBetween(readString, "#Requires -RunAsAdministrator", startLineRegionSystemProtection, topIndex);
                        scriptTop = scriptTop.Substring(0, scriptTop.Length - startLineRegionSystemProtection.Length);

                        // Split other regions
                        int initialActionsSecIndex = SubstractReturn(readString, initialActionsSec.FindString);
                        initialActionsSec.SelectString = FirstStringReturn(readString, initialActionsSec.FindString, systemProtectionSec.FindString, initialActionsSecIndex);
                        // Splitting system protection region
                        int systemProtectionSecSecIndex = SubstractReturn(readString, systemProtectionSec.FindString);
                        systemProtectionSec.SelectString = FirstStringReturn(readString, systemProtectionSec.FindString, privacyTelemetrySec.FindString, systemProtectionSecSecIndex);
                        int privacyTelemetrySecIndex = SubstractReturn(readString, privacyTelemetrySec.FindString);
                        privacyTelemetrySec.SelectString = FirstStringReturn(readString, privacyTelemetrySec.FindString, uiPersonalizationSec.FindString, privacyTelemetrySecIndex);
                        int uiPersonalizationSecSecIndex = SubstractReturn(readString, uiPersonalizationSec.FindString);
                        uiPersonalizationSec.SelectString = FirstStringReturn(readString, uiPersonalizationSec.FindString, systemSec.FindString, uiPersonalizationSecSecIndex);
                        int systemSecIndex = SubstractReturn(readString, systemSec.FindString);
                        systemSec.SelectString = FirstStringReturn(readString, systemSec.FindString, wslSec.FindString, systemSecIndex);
                        int wslSecIndex = SubstractReturn(readString, wslSec.FindString);
                        wslSec.SelectString = FirstStringReturn(readString, wslSec.FindString, gamingSec.FindString, wslSecIndex);
                        int gamingSecSecIndex = SubstractReturn(readString, gamingSec.FindString);
                        gamingSec.SelectString = FirstStringReturn(readString, gamingSec.FindString, scheduledTasksSec.FindString, gamingSecSecIndex);
                        int scheduledTasksSecIndex = SubstractReturn(readString, scheduledTasksSec.FindString);
                        scheduledTasksSec.SelectString = FirstStringReturn(readString, scheduledTasksSec.FindString, defenderSecuritySec.FindString, scheduledTasksSecIndex);
                        int defenderSecuritySecIndex = SubstractReturn(readString, defenderSecuritySec.FindString);
                        defenderSecuritySec.SelectString = FirstStringReturn(readString, defenderSecuritySec.FindString, contextMenuSec.FindString, defenderSecuritySecIndex);
                        int contextMenuSecIndex = SubstractReturn(readString, contextMenuSec.FindString);
                        contextMenuSec.SelectString = FirstStringReturn(readString, contextMenuSec.FindString, updatePoliciesSec.FindString, contextMenuSecIndex);

                        // Split last region independently
                        int updatePoliciesSecIndex = SubstractReturn(readString, updatePoliciesSec.FindString);
                        updatePoliciesSec.SelectString = FirstStringReturn(readString, updatePoliciesSec.FindString, endLineRegionUpdatePolicies, updatePoliciesSecIndex);

                        // Boolean for windows lts
                        boolLTSC = true;

                        // Make sure it's all cleared first
                        Clear();
                        boolOpenPS1Successful = true;
                    }
                }
                // Mainly catch detects in which version a point gets truncated because of missing or new lines in the script
                catch (Exception ex)
                {
                    // A failure in any branch ends here. The message gives the file name, the
                    // not-compatible text and the exception text, so the user can see which split
                    // failed.
                    MessageBox.Show(selectFileName + " " + messageBoxPresetNotComp + " ERROR: " + ex.Message);

                    boolOpenPS1Successful = false;
                }

                // After a failed split this is false; after a successful branch it is true.
                return boolOpenPS1Successful;
            }
            else
            {
                // Both files missing gets one combined message naming each of them.
                if (!psm1Exists & !ps1Exists)
                {
                    MessageBox.Show(selectFileName + " " + messageBoxDoesNotExist + "\nSophia.psm1 " + messageBoxDoesNotExist);
                }
                else if (!ps1Exists)
                {
                    MessageBox.Show(selectFileName + " " + messageBoxDoesNotExist);
                }
                else if (!psm1Exists)
                {
                    // The script exists but the module next to it does not, so the message asks
                    // for the script to be placed in that folder.
                    MessageBox.Show(messageBoxPS1FileHasToBeInFolder);
                }
                // Still false from the reset at the top of the method.
                return boolOpenPS1Successful;
            }
        }

        /// <summary>
        /// Calls MakeSelectDictList on every section, in the order of listSections.
        /// </summary>
        private void MakeSelectDictListAllSections()
        {
            foreach (Section sec in listSections)
            {
                sec.MakeSelectDictList();
            }
        }

        /// <summary>
        /// For each section, applies its selection collections to its controls: plain combo boxes,
        /// the user-folder combo groups, check boxes and the two check box dictionaries. It then
        /// fills the set-association rows. The helpers only select and check, never deselect or
        /// uncheck, so controls that match nothing keep their earlier state.
        /// </summary>
        private void SelectControlsFromSelectList()
        {
            foreach (Section sec in listSections)
            {
                SelectItemInComboBox(sec.ComboBoxes, sec.SelectList);
                SelectItemInComboBoxComboBoxUF(sec.ListCmbsUF, sec.SelectDictStringStringUF);
                CheckCheckBox(sec.CheckBoxes, sec.SelectList);
                CheckDictStringListChk(sec.DictStringListChk, sec.SDictStringListString);
                CheckDictStringListChk2PESC(sec.DictStringListChk2PESC, sec.SelectList);

                // Set-association rows are filled last, after the other controls of the same
                // section.
                FillSA(sec);
            }
        }

        /// <summary>
        /// Has the same body as SelectControlsFromSelectList; only the callers differ.
        /// </summary>
        private void SelectControlsFromPresetSelectList()
        {
            foreach (Section sec in listSections)
            {
                SelectItemInComboBox(sec.ComboBoxes, sec.SelectList);
                SelectItemInComboBoxComboBoxUF(sec.ListCmbsUF, sec.SelectDictStringStringUF);
                CheckCheckBox(sec.CheckBoxes, sec.SelectList);
                CheckDictStringListChk(sec.DictStringListChk, sec.SDictStringListString);
                CheckDictStringListChk2PESC(sec.DictStringListChk2PESC, sec.SelectList);

                FillSA(sec);
            }
        }
        #endregion

        #region Selection of controls methods
        /// <summary>
        /// Checks a box whose Tag matches a selection line. A line "Foo" checks boxes tagged "Foo"
        /// and "Foo -". A line "Foo -" first has its last space-separated word removed, giving
        /// "Foo", so it checks the box tagged "Foo -" through both tests. Boxes are only ever
        /// checked, never unchecked.
        /// </summary>
        private void CheckCheckBox(List<CheckBox> chkList, List<String> selectList)
        {
            foreach (string se in selectList)
            {
                foreach (CheckBox chk in chkList)
                {
                    string sString = se;

                    // Empty lines are skipped, because taking the last character of an empty
                    // string would throw.
                    if (sString.Length > 0) //To not get substring error
                    {

                        // This is for the uncheck encase it's there
                        if (sString.Substring(sString.Length - 1, 1) == "-")
                        { sString = sString.Substring(0, sString.LastIndexOf(" ")); }

                        // Negation added to program run rights
                        if (chk.Tag.ToString().Trim() == (sString.Trim() + " -"))
                        { chk.IsChecked = true; }

                        // The direct test compares against the original line, not the shortened
                        // one, so an exact tag match always counts.
                        if (se.Trim() == chk.Tag.ToString().Trim())
                            chk.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Every item of every combo box is tested against every selection line. When several lines
        /// match items of the same combo box, the one that comes last in selectList decides the
        /// selection. Items whose Tag is null are skipped.
        /// </summary>
        private void SelectItemInComboBox(List<ComboBox> cmbList, List<String> selectList)
        {
            foreach (string se in selectList)
            {
                foreach (ComboBox cb in cmbList)
                {
                    foreach (ComboBoxItem it in cb.Items)
                    {
                        if (it.Tag != null)
                        {
                            if (it.Tag.ToString().Trim().Equals(se.Trim()))
                            {
                                cb.SelectedItem = it;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each dictionary pair becomes the text "key value"; for key "A" and value "B" that is "A
        /// B". An item in any combo box of any group's LstCmb1 whose trimmed Tag equals it is
        /// selected. This method does not check for a null Tag.
        /// </summary>
        public void SelectItemInComboBoxComboBoxUF(List<ComboBoxGroup> listcmbs, Dictionary<string, string> selectdictss)
        {
            foreach (var se in selectdictss)
            {
                string stringse = se.Key + " " + se.Value;
                foreach (ComboBoxGroup listcmb in listcmbs)
                {
                    foreach (ComboBox cb in listcmb.LstCmb1)
                    {
                        foreach (ComboBoxItem it in cb.Items)
                        {
                            if (it.Tag.ToString().Trim().Equals(stringse.Trim()))
                            {
                                cb.SelectedItem = it;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relies on listStringSectionsNames being index-aligned with listSections, so that entry e
        /// supplies the name for section e. If the names list is shorter, the loop throws.
        /// </summary>
        private void SelectListAllSectionsFromPreset(string presetChoice)
        {
            for (int e = 0; e < listSections.Count; e++)
            {
                listSections[e].SelectList = ReturnRegionPresetSelectionString(listStringSectionsNames[e], presetChoice);
            }
        }

        /// <summary>
        /// Always takes the user-folder pairs from uiPersonalizationSec, whatever section is passed
        /// in, and applies them only to the combo groups of sec. The Tag comparison is not trimmed,
        /// so it must match the "key value" text exactly.
        /// </summary>
        private void SelectUserFoldersCombobox(Section sec)
        {
            List<string> selectListUserFolders = new List<string>();
            foreach (var se in uiPersonalizationSec.SelectDictStringStringUF)
            {
                selectListUserFolders.Add(se.Key + " " + se.Value);
            }

            foreach (ComboBoxGroup listcmb in sec.ListCmbsUF)
            {
                foreach (ComboBox cmbUF in listcmb.LstCmb1)
                {
                    foreach (ComboBoxItem it in cmbUF.Items)
                    {
                        foreach (string sls in selectListUserFolders)
                        {
                            if (it.Tag.ToString().Equals(sls))
                            {
                                cmbUF.SelectedItem = it;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dictionary keys play no part here: a box in any group is checked when its trimmed
        /// Tag equals any selection line.
        /// </summary>
        private void CheckDictStringListChk2PESC(Dictionary<string, List<CheckBox>> dictStrings, List<string> sListStrings)
        {
            foreach (KeyValuePair<string, List<CheckBox>> dictS in dictStrings)
            {
                foreach (CheckBox chk in dictS.Value)
                {
                    foreach (string sStrings in sListStrings)
                    {
                        if (chk.Tag.ToString().Trim() == sStrings.Trim())
                        {
                            chk.IsChecked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches only inside the group whose key is the same as the selection key. The comparison
        /// uses the box's Content text, untrimmed, rather than its Tag. Selection keys that have no
        /// group are skipped.
        /// </summary>
        private void CheckDictStringListChk(Dictionary<string, List<CheckBox>> dictStrings, Dictionary<string, List<string>> sDictStrings)
        {
            foreach (KeyValuePair<string, List<string>> sDictS in sDictStrings)
            {
                if (dictStrings.ContainsKey(sDictS.Key))
                {
                    foreach (string slist in sDictS.Value)
                    {
                        foreach (CheckBox chk in dictStrings[sDictS.Key])
                        {
                            if (chk.Content.ToString() == slist)
                                chk.IsChecked = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region Section Specific set association methods
        private void BtnProgramPathSetAssociationOpenFileDialog(object sender, EventArgs e)
        {
            // The button's DataContext is the TextBoxTriple row it belongs to, which is how the
            // handler finds the text boxes to fill.
            object context = ((Button)sender).DataContext;
            TextBoxTriple mystructForBind = (TextBoxTriple)context;

            string path;
            OpenFileDialog open = new OpenFileDialog();
            // The dialog opens in the application's base directory.
            open.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // select .exe
            open.Filter = "Program (*.exe)|*.exe";

            // On cancel nothing changes; on OK Tbox1 is overwritten.
            if (open.ShowDialog() == true)
            {
                path = "";
                // The chosen path is wrapped in double quotes. A file name without a backslash
                // writes an empty string instead.
                if (open.FileName.Contains('\\'))
                {
                    path = "\"" + open.FileName + "\"";
                }
                mystructForBind.Tbox1.Text = path;
            }
        }

        /// <summary>
        /// Works like the program picker, but accepts any file type and writes the quoted path into
        /// Tbox3.
        /// </summary>
        private void BtnIcoSetAssociationOpenFileDialog(object sender, EventArgs e)
        {
            object context = ((Button)sender).DataContext;
            TextBoxTriple mystructForBind = (TextBoxTriple)context;

            string path;
            OpenFileDialog open = new OpenFileDialog();
            open.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;

            open.Filter = "All Files (*.*)|*.*";

            if (open.ShowDialog() == true)
            {
                path = "";
                if (open.FileName.Contains('\\'))
                {
                    path = "\"" + open.FileName + "\"";
                }
                mystructForBind.Tbox3.Text = path;
            }
        }

        /// <summary>
        /// For each set-association row of the section, adds to the row's name combo every key of
        /// systemSec's dictionary that contains the row's function name, then selects the first
        /// one. The dictionary is read from systemSec whatever section is passed, and the match is
        /// a substring test, so function name "F" also picks up keys of a function "FB". Items are
        /// appended; existing items are not removed here.
        /// </summary>
        private void FillSA(Section sec)
        {
            foreach (TextBoxTriple z in sec.ListTboxtboxtboxSA)
            {
                string functionN = z.TboxFunctionName;

                foreach (var bg in systemSec.SelectDictStringListStringSA)
                {
                    if (bg.Key.Contains(functionN))
                    {
                        z.CmbTboxTboxTbox1.Items.Add(bg.Key);
                    }
                }

                z.CmbTboxTboxTbox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Clears all three text boxes and the icon combo, then reloads them from the dictionary
        /// entry named by the selected item. A list with three or more entries fills all three
        /// boxes, a list with exactly two leaves Tbox3 empty, and a shorter list leaves all of them
        /// empty.
        /// </summary>
        private void CmbSetAssociation_SelectedIndexChanged(object sender, EventArgs e)
        {
            object context = ((ComboBox)sender).DataContext;
            TextBoxTriple mystructForBind = (TextBoxTriple)context;

            mystructForBind.Tbox1.Text = "";
            mystructForBind.Tbox2.Text = "";
            mystructForBind.Tbox3.Text = "";
            mystructForBind.SecondComboBox.SelectedIndex = -1;

            if (mystructForBind.CmbTboxTboxTbox1.SelectedItem != null)
            {
                string selectedCmbName = mystructForBind.CmbTboxTboxTbox1.SelectedItem.ToString();
                List<string> outStr = new List<string>();
                // A name that is not in the dictionary leaves the boxes cleared.
                if (systemSec.SelectDictStringListStringSA.ContainsKey(selectedCmbName))
                {
                    outStr = systemSec.SelectDictStringListStringSA[selectedCmbName];
                    if (outStr.Count > 2)
                    {
                        mystructForBind.Tbox1.Text = outStr[0];
                        mystructForBind.Tbox2.Text = outStr[1];
                        mystructForBind.Tbox3.Text = outStr[2];


                        // The icon index is the text after the last comma and before the last
                        // double quote. For example, "C:\a.dll,3" in quotes gives start just past
                        // the comma and end at the closing quote, so valStr is "3" and the icon
                        // combo gets SelectedValue 3. The comma must come after index 2, so a
                        // comma right at the start is not read as an index. No icon is selected
                        // when the last quote comes before the last comma or the text between is
                        // not an integer, as for a comma in a folder name.
                        if (mystructForBind.Tbox3.Text.Contains(",") && mystructForBind.Tbox3.Text.Contains("\"") && mystructForBind.Tbox3.Text.IndexOf(",") > 2)
                        {
                            int start = mystructForBind.Tbox3.Text.LastIndexOf(",") + 1;
                            int end = mystructForBind.Tbox3.Text.LastIndexOf("\"");

                            if (start != -1 && end > start)
                            {
                                string valStr = mystructForBind.Tbox3.Text.Substring(start, end - start);
                                int valInt;

                                if (int.TryParse(valStr.Trim(), out valInt))
                                {
                                    mystructForBind.SecondComboBox.SelectedValue = valInt;
                                }

                            }
                        }

                    }
                    else if (outStr.Count == 2)
                    {
                        mystructForBind.Tbox1.Text = outStr[0];
                        mystructForBind.Tbox2.Text = outStr[1];
                        mystructForBind.Tbox3.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Stores the row's text boxes under the selected name, or under a new name when nothing is
        /// selected. Tbox1 and Tbox2 are both required; Tbox3 is stored only when it is non-empty.
        /// When Tbox1 or Tbox2 is empty, nothing is saved.
        /// </summary>
        private void BtnSaveSetAssociation_Click(object sender, EventArgs e)
        {
            object context = ((Button)sender).DataContext;
            TextBoxTriple mystructForBind = (TextBoxTriple)context;

            List<string> stringList = new List<string>();

            bool stringListComplete = false;

            if (mystructForBind.Tbox1.Text != "" & mystructForBind.Tbox2.Text != "" & mystructForBind.Tbox3.Text != "")
            {
                stringList.Add(mystructForBind.Tbox1.Text);
                stringList.Add(mystructForBind.Tbox2.Text);
                stringList.Add(mystructForBind.Tbox3.Text);
                stringListComplete = true;

            }
            else if (mystructForBind.Tbox1.Text != "" & mystructForBind.Tbox2.Text != "")
            {
                stringList.Add(mystructForBind.Tbox1.Text);
                stringList.Add(mystructForBind.Tbox2.Text);
                stringListComplete = true;
            }

            if (stringListComplete)
            {
                if (mystructForBind.CmbTboxTboxTbox1.SelectedItem != null)
                {
                    string selectedCmbName = mystructForBind.CmbTboxTboxTbox1.SelectedItem.ToString();
                    // With an entry selected, its list is replaced in place and no new name is
                    // made.
                    systemSec.SelectDictStringListStringSA[selectedCmbName] = stringList;
                }
                else
                {
                    string functionN = mystructForBind.TboxFunctionName;

                    // The new number is the count of keys containing the function name, plus one.
                    // With "F-1" and "F-2" present, the count is 2 and the new name is "F-3".
                    int howMuchCmbs = 0;
                    foreach (var z in systemSec.SelectDictStringListStringSA)
                    {
                        if (z.Key.Contains(functionN))
                        {
                            howMuchCmbs++;
                        }
                    }

                    if (howMuchCmbs != 0)
                    {
                        mystructForBind.CountTboxInt = howMuchCmbs;
                        mystructForBind.CountTboxInt += 1;
                        string FirstStr = mystructForBind.TboxFunctionName;
                        string newName = FirstStr + "-" + mystructForBind.CountTboxInt.ToString();

                        mystructForBind.CmbTboxTboxTbox1.Items.Add(newName);

                        systemSec.SelectDictStringListStringSA.Add(newName, stringList);

                        // Setting -1 first makes the assignment to the last index a real change,
                        // even when the last item was already selected.
                        mystructForBind.CmbTboxTboxTbox1.SelectedIndex = -1;
                        mystructForBind.CmbTboxTboxTbox1.SelectedIndex = mystructForBind.CmbTboxTboxTbox1.Items.Count - 1;

                        // The icon combo is cleared so that it does not keep the index of the
                        // previously shown entry.
                        mystructForBind.SecondComboBox.SelectedIndex = -1;
                    }
                    else
                    {
                        // No key contains the function name yet, so numbering starts at 1.
                        mystructForBind.CountTboxInt = 1;

                        string FirstStr = mystructForBind.TboxFunctionName;

                        string newName = FirstStr + "-" + mystructForBind.CountTboxInt.ToString();

                        mystructForBind.CmbTboxTboxTbox1.Items.Add(newName);

                        systemSec.SelectDictStringListStringSA.Add(newName, stringList);

                        mystructForBind.CmbTboxTboxTbox1.SelectedIndex = -1;
                        mystructForBind.CmbTboxTboxTbox1.SelectedIndex = mystructForBind.CmbTboxTboxTbox1.Items.Count - 1;

                        mystructForBind.SecondComboBox.SelectedIndex = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new entry for the row with three empty strings, because the boxes are cleared
        /// first. The new entry is added to the dictionary and the name combo, and the new name is
        /// selected.
        /// </summary>
        private void BtnPlusSetAssociation_Click(object sender, EventArgs e)
        {
            object context = ((Button)sender).DataContext;
            TextBoxTriple mystructForBind = (TextBoxTriple)context;

            mystructForBind.Tbox1.Text = "";
            mystructForBind.Tbox2.Text = "";
            mystructForBind.Tbox3.Text = "";
            //add new with +

            string functionN = mystructForBind.TboxFunctionName;

            int howMuchCmbs = 0;
            foreach (var z in systemSec.SelectDictStringListStringSA)
            {
                if (z.Key.Contains(functionN))
                {
                    howMuchCmbs++;
                }
            }

            // Same naming rule as in the save handler: the count of keys containing the function
            // name, plus one. After a removal that name can still be in use, so the next free
            // number is taken.
            if (howMuchCmbs != 0)
            {
                mystructForBind.CountTboxInt = howMuchCmbs;
                mystructForBind.CountTboxInt += 1;
                string FirstStr = mystructForBind.TboxFunctionName;
                // For example, with "F-1" and "F-3" left after removing "F-2", the count gives 3,
                // which is taken, so the loop moves on to "F-4".
                while (systemSec.SelectDictStringListStringSA.ContainsKey(FirstStr + "-" + mystructForBind.CountTboxInt.ToString()))
                {
                    mystructForBind.CountTboxInt += 1;
                }
                string newName = FirstStr + "-" + mystructForBind.CountTboxInt.ToString();

                // The combo item is added before the guard below, so the combo and the dictionary
                // get the new name together.
                mystructForBind.CmbTboxTboxTbox1.Items.Add(newName);

                List<string> stringList = new List<string>();

                stringList.Add(mystructForBind.Tbox1.Text);
                stringList.Add(mystructForBind.Tbox2.Text);
                stringList.Add(mystructForBind.Tbox3.Text);
                if (!systemSec.SelectDictStringListStringSA.ContainsKey(newName))
                {
                    systemSec.SelectDictStringListStringSA.Add(newName, stringList);

                    mystructForBind.CmbTboxTboxTbox1.SelectedIndex = mystructForBind.CmbTboxTboxTbox1.Items.Count - 1;
                    mystructForBind.SecondComboBox.SelectedIndex = -1;
                }
            }
            else
            {
                // First entry for this function, so it is named with 1.
                mystructForBind.CountTboxInt = 1;

                string FirstStr = mystructForBind.TboxFunctionName;

                string newName = FirstStr + "-" + mystructForBind.CountTboxInt.ToString();

                mystructForBind.CmbTboxTboxTbox1.Items.Add(newName);

                List<string> stringList = new List<string>();

                stringList.Add(mystructForBind.Tbox1.Text);
                stringList.Add(mystructForBind.Tbox2.Text);
                stringList.Add(mystructForBind.Tbox3.Text);

                systemSec.SelectDictStringListStringSA.Add(newName, stringList);

                mystructForBind.CmbTboxTboxTbox1.SelectedIndex = mystructForBind.CmbTboxTboxTbox1.Items.Count - 1;

                mystructForBind.SecondComboBox.SelectedIndex = -1;
            }

        }

        /// <summary>
        /// Removes the selected name from both the combo items and the dictionary, then selects the
        /// last remaining item. When none are left, Count - 1 is -1, which leaves nothing selected.
        /// </summary>
        private void BtnMinusSetAssociation_Click(object sender, EventArgs e)
        {
            object context = ((Button)sender).DataContext;
            TextBoxTriple mystructForBind = (TextBoxTriple)context;

            if (mystructForBind.CmbTboxTboxTbox1.SelectedItem != null)
            {
                string selectedCmbName = mystructForBind.CmbTboxTboxTbox1.SelectedItem.ToString();

                // Items are removed by value, so this relies on the combo holding the names as
                // plain strings.
                mystructForBind.CmbTboxTboxTbox1.Items.Remove(selectedCmbName);

                systemSec.SelectDictStringListStringSA.Remove(selectedCmbName);

                mystructForBind.CmbTboxTboxTbox1.Items.Refresh();
                mystructForBind.CmbTboxTboxTbox1.SelectedIndex = mystructForBind.CmbTboxTboxTbox1.Items.Count - 1;

                mystructForBind.SecondComboBox.SelectedIndex = -1;
            }

        }

        private void CmbIcoSetAssociation_SelectionChanged(object sender, EventArgs e)
        {
            object context = ((ComboBox)sender).DataContext;
            TextBoxTriple mystructForBind = (TextBoxTriple)context;

            if (mystructForBind.SecondComboBox.SelectedItem != null)
            {
                // The selected item's text is used as the icon index that gets written into Tbox3.
                string selAsIco = mystructForBind.SecondComboBox.SelectedItem.ToString();

                string tbox3 = "";
                string tbox3last = "";
                // An icon index is the digits between the last comma and the last quote; a comma
                // in a folder name or after the closing quote is not one.
                int lastComma = mystructForBind.Tbox3.Text.LastIndexOf(",");
                int lastQuote = mystructForBind.Tbox3.Text.LastIndexOf("\"");
                // The text between the last comma and the last quote counts as an index when it is
                // all digits. An empty gap counts too, so a quoted path ending in a bare comma is
                // handled as if it already had an index.
                bool hasIconIndex = lastComma != -1 && lastQuote > lastComma && mystructForBind.Tbox3.Text.Substring(lastComma + 1, lastQuote - lastComma - 1).Trim().All(char.IsDigit);

                // This writes the chosen icon index just before the closing quote. If there is no
                // index yet, it is inserted: "C:\a.dll" in quotes with 2 selected becomes
                // "C:\a.dll,2" in quotes. If there is one, everything from the last comma up
                // to the last quote is replaced, so "C:\a.dll,5" becomes "C:\a.dll,2". Text
                // without a double quote is left unchanged.
                if (mystructForBind.Tbox3.Text != "" & !hasIconIndex & mystructForBind.Tbox3.Text.Contains("\""))
                {
                    tbox3 = mystructForBind.Tbox3.Text.Substring(0, mystructForBind.Tbox3.Text.LastIndexOf("\""));
                    tbox3last = mystructForBind.Tbox3.Text.Substring(mystructForBind.Tbox3.Text.LastIndexOf("\""));
                    mystructForBind.Tbox3.Text = tbox3 + "," + selAsIco + tbox3last;
                }
                else if (mystructForBind.Tbox3.Text != "" & hasIconIndex & mystructForBind.Tbox3.Text.Contains("\""))
                {
                    // Cuts at the last comma rather than the quote, so the old index is dropped
                    // before the new one is added.
                    tbox3 = mystructForBind.Tbox3.Text.Substring(0, mystructForBind.Tbox3.Text.LastIndexOf(","));
                    tbox3last = mystructForBind.Tbox3.Text.Substring(mystructForBind.Tbox3.Text.LastIndexOf("\""));
                    mystructForBind.Tbox3.Text = tbox3 + "," + selAsIco + tbox3last;
                }
            }
        }
        #endregion

        #region Disable UI Methods
        /// <summary>
        /// Switches off the same six controls that EnableUI switches back on, so a control added to
        /// one method belongs in the other as well.
        /// </summary>
        private void DisableMenuItemsAndButtons()
        {
            menuAutosave.IsEnabled = false;
            menuPresets.IsEnabled = false;
            menuOpposite.IsEnabled = false;
            menuClear.IsEnabled = false;
            btnRefreshConsoleOutputPowerShell.IsEnabled = false;
            btnRunPowerShell.IsEnabled = false;
        }

        /// <summary>
        /// Undoes DisableMenuItemsAndButtons control for control.
        /// </summary>
        private void EnableUI()
        {
            menuAutosave.IsEnabled = true;
            menuPresets.IsEnabled = true;
            menuOpposite.IsEnabled = true;
            menuClear.IsEnabled = true;
            btnRefreshConsoleOutputPowerShell.IsEnabled = true;
            btnRunPowerShell.IsEnabled = true;
        }
        #endregion
    }
}
