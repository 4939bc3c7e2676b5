/*
 * Attaches tooltips to each section's combo-box items and check boxes, taking the text from that
 * section's ToolTipDict, which maps a control's Tag (or part of it) to a description.
 * AddToolTipToControls reads ToolTipDict, so the dictionary must be filled before it runs. Every
 * ToolTip created here is also added to the shared listAllToolTips. Controls whose key is not in
 * the dictionary are left without a tooltip.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using IOPath = System.IO.Path;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region ToolTips

        /// <summary>
        /// Runs each section's own MakeToolTipList.
        /// </summary>
        private void MakeToolTipListAllSections()
        {
            foreach (Section SectPage in listSections)
            {
                SectPage.MakeToolTipList();
            }
        }

        /// <summary>
        /// Runs each section's own ListToDict.
        /// </summary>
        private void MakeToolTipDictAllSections()
        {
            foreach (Section SectPage in listSections)
            {
                SectPage.ListToDict();
            }
        }

        private void AddToolTipToControls()
        {
            foreach (Section SectPage in listSections)
            {
                AddToolTipCmb(SectPage.ComboBoxes, SectPage.ToolTipDict);
                AddToolTipChk(SectPage.CheckBoxes, SectPage.ToolTipDict);
                AddToolTipSChk(SectPage.DictStringListChk, SectPage.ToolTipDict);
            }
        }

        /// <summary>
        /// The dictionary's string keys are not used; every check box in every list is matched on
        /// its full Tag, so a null Tag throws.
        /// </summary>
        private void AddToolTipSChk(Dictionary<string, List<CheckBox>> schk, Dictionary<string, string> dct)
        {
            foreach (KeyValuePair<string, List<CheckBox>> kvp in schk)
            {
                foreach (CheckBox chk in kvp.Value)
                {
                    if (dct.ContainsKey(chk.Tag.ToString()))
                    {
                        ToolTip toolTip = new ToolTip();
                        // Tooltip text reads "key: description", for example "Foo: Enables foo".
                        toolTip.Content = $"{chk.Tag.ToString()}: {dct[chk.Tag.ToString()]}";
                        chk.ToolTip = toolTip;
                        listAllToolTips.Add(toolTip);
                    }
                }
            }
        }

        /// <summary>
        /// Tries the Tag with its last space-separated word removed, then the full Tag.
        /// </summary>
        private void AddToolTipChk(List<CheckBox> chkList, Dictionary<string, string> dct)
        {
            foreach (CheckBox chk in chkList)
            {
                string chkName = chk.Tag.ToString();
                // For Tag "Foo 2" this gives "Foo", so numbered variants share one entry; a Tag
                // with no space makes LastIndexOf return -1 and Substring throws.
                chkName = chkName.Substring(0, chkName.LastIndexOf(" "));
                if (dct.ContainsKey(chkName))
                {
                    ToolTip toolTip = new ToolTip();
                    toolTip.Content = $"{chkName}: {dct[chkName]}";
                    chk.ToolTip = toolTip;
                    listAllToolTips.Add(toolTip);
                }
                else if (dct.ContainsKey(chk.Tag.ToString()))
                {
                    ToolTip toolTip = new ToolTip();
                    toolTip.Content = $"{chk.Tag.ToString()}: {dct[chk.Tag.ToString()]}";
                    chk.ToolTip = toolTip;
                    listAllToolTips.Add(toolTip);
                }
            }
        }

        /// <summary>
        /// Tooltips go on the individual ComboBoxItem, not the combo box; each item's Tag must be
        /// non-null, not sSkip and not empty.
        /// </summary>
        private void AddToolTipCmb(List<ComboBox> cmbList, Dictionary<string, string> dct)
        {
            foreach (ComboBox cmb in cmbList)
            {
                foreach (ComboBoxItem cbi in cmb.Items)
                {
                    if (cbi.Tag != null)
                    {
                        if (cbi.Tag.ToString() != sSkip & cbi.Tag.ToString() != "")
                        {
                            if (dct.ContainsKey(cbi.Tag.ToString()))
                            {
                                ToolTip toolTip = new ToolTip();
                                toolTip.Content = $"{cbi.Tag.ToString()}: {dct[cbi.Tag.ToString()]}";
                                cbi.ToolTip = toolTip;
                                listAllToolTips.Add(toolTip);
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }
}
