/*
 * Builds two lists of function names for each settings section from the UI state: the names the
 * user selected, which are output uncommented, and the rest, which are output commented out.
 * OutputUncommentedSelectedAllSections fills each section's UncommentedSelectedList from that
 * section's controls. OutputCommentedUnselectedAllSections reads those lists, so it must run
 * afterwards. It takes each section's AllFunctionsList minus its selected names. Which section
 * list both methods walk depends on LTSCversionLoaded together with boolLTSC. A separate helper
 * collects the names of JSON entries in one region that are flagged Separate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Windows.Threading;


namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region Variable

        #region  List_Sections

        /// <summary>
        /// Scans arrayJSON in order and returns the Function names of entries whose Region equals
        /// region and whose Separate is the text "true". An empty arrayJSON or an unknown region
        /// yields an empty list, not null.
        /// </summary>
        private List<string> ReturnAllFunctionNamesThatHaveSeparateConditionForOwnToolTip(string region, string dataVersion, string winVer)
        {
            List<string> listFunctionNames = new List<string>();

            foreach (var function in arrayJSON)
            {
                // The try sits inside the loop, so one entry that throws shows a message box and
                // the scan continues with the next entry instead of losing the whole result.
                try
                {
                    int ix = 0;

                    //goes over all functions to add
                    if (function.Region == region) //This means that this function is a part of the section that was asked.
                    {
                        foreach (var fn in function.Arg)
                        {
                            ix++;

                        }

                        List<string> ListOfNames = new List<string>();
                        // Plain string equality is case-sensitive, so a JSON value such as "True"
                        // does not mark the entry.
                        if (function.Separate != null && function.Separate == "true") //just if the Separate is declared as true in the JSON.
                        {
                            ListOfNames.Add(function.Function.ToString());
                        }

                        listFunctionNames.AddRange(ListOfNames);
                    }
                }
                catch (Exception ex)
                {
                    ModernWpf.MessageBox.Show(function.Function.ToString() + " error! " + ex.Message);
                }
            }

            return listFunctionNames;
        }

        #endregion

        #endregion        

        #region Functions

        /// <summary>
        /// Rebuilds the selected-name lists for the sections of the active edition. After the
        /// per-section loop, the OneDrive and file-association outputs are appended to oneDriveSec
        /// and systemSec in every branch.
        /// </summary>
        private void OutputUncommentedSelectedAllSections()
        {
            // Only sections held in listSections get a fresh list here. The LTSC loops below
            // append to whatever list each of their sections already holds.
            foreach (Section section in listSections)
            {
                section.UncommentedSelectedList = new List<string>();
            }


            // The non-short-circuit & evaluates both operands, and the result is the same as &&.
            // Any LTSCversionLoaded value other than the three tested, or boolLTSC being false,
            // falls through to the listSections branch.
            if (LTSCversionLoaded == "ltsc2019" & boolLTSC == true)
            {
                foreach (Section section in listSectionsLTSC2019)
                {
                    // Appends in a fixed order: combo boxes, check boxes, DictStringListChk, then
                    // ListCmbsUF. Each section's selected list keeps that order.
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBox(section, section.ComboBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputCheckBox(section, section.CheckBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSCheckBox(section.DictStringListChk)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSelectedCmbListCmbs(section.ListCmbsUF)));
                }
                //OneDrive
                oneDriveSec.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBoxCheckBoxAlter(oneDriveSec)));

                //SetAssociation
                systemSec.UncommentedSelectedList.AddRange(ConvertToList(OutputSetAssociationDict(systemSec.SelectDictStringListStringSA)));
            }
            else if (LTSCversionLoaded == "ltsc2021" & boolLTSC == true)
            {
                foreach (Section section in listSectionsLTSC2021)
                {
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBox(section, section.ComboBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputCheckBox(section, section.CheckBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSCheckBox(section.DictStringListChk)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSelectedCmbListCmbs(section.ListCmbsUF)));
                }
                //OneDrive
                oneDriveSec.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBoxCheckBoxAlter(oneDriveSec)));

                //SetAssociation
                systemSec.UncommentedSelectedList.AddRange(ConvertToList(OutputSetAssociationDict(systemSec.SelectDictStringListStringSA)));

            }
            else if (LTSCversionLoaded == "ltsc2024" & boolLTSC == true)
            {
                foreach (Section section in listSectionsLTSC2024)
                {
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBox(section, section.ComboBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputCheckBox(section, section.CheckBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSCheckBox(section.DictStringListChk)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSelectedCmbListCmbs(section.ListCmbsUF)));
                }
                //OneDrive
                oneDriveSec.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBoxCheckBoxAlter(oneDriveSec)));

                //SetAssociation
                systemSec.UncommentedSelectedList.AddRange(ConvertToList(OutputSetAssociationDict(systemSec.SelectDictStringListStringSA)));
            }
            else
            {
                // This is the default path when no LTSC edition is active. It runs the same four
                // appends per section as the LTSC branches.
                foreach (Section section in listSections)
                {
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBox(section, section.ComboBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputCheckBox(section, section.CheckBoxes)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSCheckBox(section.DictStringListChk)));
                    section.UncommentedSelectedList.AddRange(ConvertToList(OutputSelectedCmbListCmbs(section.ListCmbsUF)));
                }
                //OneDrive
                oneDriveSec.UncommentedSelectedList.AddRange(ConvertToList(OutputComboBoxCheckBoxAlter(oneDriveSec)));

                //SetAssociation
                systemSec.UncommentedSelectedList.AddRange(ConvertToList(OutputSetAssociationDict(systemSec.SelectDictStringListStringSA)));

            }

        }

        /// <summary>
        /// Uses the same branch choice as OutputUncommentedSelectedAllSections. It must follow that
        /// method, because every name not found in a section's UncommentedSelectedList is treated
        /// as unselected.
        /// </summary>
        private void OutputCommentedUnselectedAllSections()
        {

            foreach (Section section in listSections)
            {
                // The fresh list matters because OutputSelectedRegion only appends. Without this
                // reset, repeated runs would accumulate duplicates.
                section.CommentedUnselectedList = new List<string>();
            }

            if (LTSCversionLoaded == "ltsc2019" & boolLTSC == true)
            {
                foreach (Section section in listSectionsLTSC2019)
                {
                    OutputSelectedRegion(section.AllFunctionsList, section.UncommentedSelectedList, section.CommentedUnselectedList);
                }
            }
            else if (LTSCversionLoaded == "ltsc2021" & boolLTSC == true)
            {
                foreach (Section section in listSectionsLTSC2021)
                {
                    OutputSelectedRegion(section.AllFunctionsList, section.UncommentedSelectedList, section.CommentedUnselectedList);

                }
            }
            else if (LTSCversionLoaded == "ltsc2024" & boolLTSC == true)
            {
                foreach (Section section in listSectionsLTSC2024)
                {
                    OutputSelectedRegion(section.AllFunctionsList, section.UncommentedSelectedList, section.CommentedUnselectedList);

                }
            }
            else
            {
                foreach (Section section in listSections)
                {
                    OutputSelectedRegion(section.AllFunctionsList, section.UncommentedSelectedList, section.CommentedUnselectedList);
                }
            }
        }

        /// <summary>
        /// Appends to CommentedUnselectedList every name in AllFunctionList that is absent from
        /// UncommentedSelectedList, keeping AllFunctionList order. For example, with All = [A, B,
        /// C] and selected = [B], it adds A and then C. The target list is never cleared here.
        /// </summary>
        private void OutputSelectedRegion(List<string> AllFunctionList, List<string> UncommentedSelectedList, List<string> CommentedUnselectedList)
        {
            foreach (var f in AllFunctionList)
            {

                // List.Contains does an exact, case-sensitive linear search, so the cost grows
                // with both list sizes. A name that appears twice in AllFunctionList and is
                // unselected is added twice.
                if (!UncommentedSelectedList.Contains(f))
                {
                    CommentedUnselectedList.Add(f);
                }
            }
        }
        #endregion
    }
}
