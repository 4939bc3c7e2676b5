/*
 * Sets which feature tabs are enabled and how their headers are coloured, based on the loaded
 * preset and the OS values. It also disables every input control in each section, and rebuilds all
 * tooltips when the tooltip language changes. Tab state is expressed through brushes stored in
 * Application.Current.Resources under fixed keys, with the text colour chosen by theme. Tooltip
 * loading runs in a fixed order: clear the section tooltip state, read and parse the JSON file,
 * give each section its ToolTipString, rebuild the section lists and dictionaries, then attach
 * tooltips to controls and labels.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxraTro
{
    public partial class MainWindow
    {
        /// <summary>
        /// Chooses one of five outcomes from boolLTSC, LTSCversionLoaded,
        /// currentEditionProEduEnterHome and currentOSLTSCYear. Each LTSC branch needs all four
        /// values to agree, for example preset "ltsc2021" with OS year "2021" and edition
        /// "Enterprise". A non-LTSC run re-enables everything. Any other LTSC combination, such as
        /// preset "ltsc2019" on a "2021" OS, falls to the final else.
        /// </summary>
        private void EnableDisableTabs_ChangeTabHeaderColours()
        {
            // ColorConverter returns an object, so the named colours are cast to Color before
            // being wrapped in brushes.
            Color ColorWhite = (Color)ColorConverter.ConvertFromString("White");
            Color ColorBlack = (Color)ColorConverter.ConvertFromString("Black");
            Color ColorDefenderRed = Color.FromRgb(0x94, 0x0, 0x0);
            Color ColorNewCustomBLue = Color.FromRgb(0x29, 0x6C, 0x9F);

            // The 2019 case disables four tabs including tabGaming, and paints both the header
            // background and the text keys with ColorDefenderRed.
            if (boolLTSC == true && LTSCversionLoaded == "ltsc2019" && currentEditionProEduEnterHome == "Enterprise" && currentOSLTSCYear == "2019")
            {
                tabOneDrive.IsEnabled = false;
                tabWSL.IsEnabled = false;
                tabUWP.IsEnabled = false;
                tabGaming.IsEnabled = false;

                Application.Current.Resources["OneDriveColor"] = new SolidColorBrush(ColorDefenderRed);
                Application.Current.Resources["WSLColor"] = new SolidColorBrush(ColorDefenderRed);
                Application.Current.Resources["UWPColor"] = new SolidColorBrush(ColorDefenderRed);
                Application.Current.Resources["GamingColor"] = new SolidColorBrush(ColorDefenderRed);

                // Both theme branches assign the same red text, so here the theme does not change
                // the result.
                if (currentSelectedTheme == "dark")
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["GamingColorText"] = new SolidColorBrush(ColorDefenderRed);
                }
                else
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["GamingColorText"] = new SolidColorBrush(ColorDefenderRed);
                }
            }
            else if (boolLTSC == true && LTSCversionLoaded == "ltsc2021" && currentEditionProEduEnterHome == "Enterprise" && currentOSLTSCYear == "2021")
            {
                // Unlike the 2019 case, tabGaming and the GamingColor keys are not touched here,
                // so they keep whatever an earlier call set; WSL is enabled and coloured like an
                // active tab.
                tabOneDrive.IsEnabled = false;
                tabWSL.IsEnabled = true;
                tabUWP.IsEnabled = false;
                Application.Current.Resources["OneDriveColor"] = new SolidColorBrush(ColorDefenderRed);
                Application.Current.Resources["WSLColor"] = new SolidColorBrush(ColorNewCustomBLue);
                Application.Current.Resources["UWPColor"] = new SolidColorBrush(ColorDefenderRed);

                // Enabled tabs get white text on the dark theme and black text otherwise, while
                // disabled tabs stay red on both themes.
                if (currentSelectedTheme == "dark")
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorWhite);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorDefenderRed);
                }
                else
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorBlack);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorDefenderRed);
                }
            }
            else if (boolLTSC == true && LTSCversionLoaded == "ltsc2024" && currentEditionProEduEnterHome == "Enterprise" && currentOSLTSCYear == "2024")
            {
                // Gives the same result as the 2021 case; only the matched preset and year strings
                // differ.
                tabOneDrive.IsEnabled = false;
                tabWSL.IsEnabled = true;
                tabUWP.IsEnabled = false;
                Application.Current.Resources["OneDriveColor"] = new SolidColorBrush(ColorDefenderRed);
                Application.Current.Resources["WSLColor"] = new SolidColorBrush(ColorNewCustomBLue);
                Application.Current.Resources["UWPColor"] = new SolidColorBrush(ColorDefenderRed);

                if (currentSelectedTheme == "dark")
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorWhite);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorDefenderRed);
                }
                else
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorDefenderRed);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorBlack);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorDefenderRed);
                }
            }
            else if (!boolLTSC)
            {
                tabOneDrive.IsEnabled = true;
                tabWSL.IsEnabled = true;
                tabUWP.IsEnabled = true;
                tabGaming.IsEnabled = true;
                Application.Current.Resources["OneDriveColor"] = new SolidColorBrush(ColorNewCustomBLue);
                Application.Current.Resources["WSLColor"] = new SolidColorBrush(ColorNewCustomBLue);
                Application.Current.Resources["UWPColor"] = new SolidColorBrush(ColorNewCustomBLue);
                Application.Current.Resources["GamingColor"] = new SolidColorBrush(ColorNewCustomBLue);

                if (currentSelectedTheme == "dark")
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorWhite);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorWhite);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorWhite);
                    Application.Current.Resources["GamingColorText"] = new SolidColorBrush(ColorWhite);
                }
                else
                {
                    Application.Current.Resources["OneDriveColorText"] = new SolidColorBrush(ColorBlack);
                    Application.Current.Resources["WSLColorText"] = new SolidColorBrush(ColorBlack);
                    Application.Current.Resources["UWPColorText"] = new SolidColorBrush(ColorBlack);
                    Application.Current.Resources["GamingColorText"] = new SolidColorBrush(ColorBlack);
                }
            }
            else
            {
                // Reached only when boolLTSC is true but no year branch matched; no tab is
                // enabled, disabled or recoloured.
                ModernWpf.MessageBox.Show(messageBoxPresetDoesNotMatchOS);
            }
        }
        /// <summary>
        /// Turns off every input control held by each section in listSections: combo boxes,
        /// checkboxes, both checkbox dictionaries, and each ListTboxtboxtboxSA entry with its three
        /// text boxes, two combo boxes and buttons.
        /// </summary>
        private void DisableControls()
        {
            foreach (var section in listSections)
            {
                DisableComboBox(section.ComboBoxes);
                DisableCheckBox(section.CheckBoxes);
                DisableSpecialCheckBox(section.DictStringListChk);

                // Each control in every list of DictStringListChk2PESC is disabled directly here;
                // the dictionary keys are ignored.
                foreach (var item in section.DictStringListChk2PESC)
                {
                    var l = item.Value;
                    foreach (var c in l)
                    {
                        c.IsEnabled = false;
                    }
                }

                // Each entry groups several controls, so every one of them is disabled
                // individually, including all buttons in its ListBtns.
                foreach (var tb in section.ListTboxtboxtboxSA)
                {
                    tb.CmbTboxTboxTbox1.IsEnabled = false;
                    tb.Tbox1.IsEnabled = false;
                    tb.Tbox2.IsEnabled = false;
                    tb.Tbox3.IsEnabled = false;
                    tb.SecondComboBox.IsEnabled = false;
                    foreach (var button in tb.ListBtns)
                    {
                        button.IsEnabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// An empty list leaves nothing to change.
        /// </summary>
        private void DisableCheckBox(List<CheckBox> chkList)
        {
            foreach (CheckBox chk in chkList)
            {
                chk.IsEnabled = false;
            }
        }
        /// <summary>
        /// The only enabling counterpart among these helpers; it handles combo boxes only.
        /// </summary>
        private void EnableComboBox(List<ComboBox> cmbList)
        {
            foreach (ComboBox cmb in cmbList)
            {
                cmb.IsEnabled = true;
            }
        }
        private void DisableComboBox(List<ComboBox> cmbList)
        {
            foreach (ComboBox cmb in cmbList)
            {
                cmb.IsEnabled = false;
            }
        }
        /// <summary>
        /// Disables the checkboxes in every list of the dictionary, ignoring the keys; an empty
        /// dictionary does nothing.
        /// </summary>
        private void DisableSpecialCheckBox(Dictionary<string, List<CheckBox>> schk)
        {
            foreach (var pair in schk)
            {
                foreach (var item in pair.Value)
                {
                    item.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Does nothing when CheckFileExists rejects ToolTipsLang, so the tooltips of the current
        /// language stay in place. Otherwise every section's tooltip fields and listAllToolTips are
        /// replaced with empty values first, so nothing from the previous language is mixed into
        /// the new one.
        /// </summary>
        private void ChangeToolTipBasedOnInputLang(string ToolTipsLang)
        {
            if (CheckFileExists(ToolTipsLang))
            {
                foreach (var item in listSections)
                {
                    item.ToolTipString = "";
                    item.ToolTipList = new List<string>();
                    item.ToolTipDict = new Dictionary<string, string>();
                    item.SDictStringListString = new Dictionary<string, List<string>>();
                    item.LabelToolTipDict = new Dictionary<string, string>();
                }
                listAllToolTips = new List<ToolTip>();
                // OpenToolTipFile fills arrayJSONToolTips and each section's ToolTipString before
                // the list and dictionary builders run. Label tooltips come after
                // MakeToolTipDictAllSections and MakeLabelDictAllSections because
                // AddToolTipToLabel looks up keys in each section's ToolTipDict and
                // LabelToolTipDict.
                OpenToolTipFile(ToolTipsLang);
                MakeToolTipListAllSections();
                MakeToolTipDictAllSections();

                AddToolTipToControls();

                MakeLabelDictAllSections();
                AddToolTipToLabelAllSections();
            }
        }
        /// <summary>
        /// Each section's labels are matched by text only against that section's own
        /// LabelToolTipDict. DataContext lookups inside AddToolTipToLabel still search every
        /// section.
        /// </summary>
        private void AddToolTipToLabelAllSections()
        {
            foreach (var section in listSections)
            {
                AddToolTipToLabel(section.Labels, section.LabelToolTipDict);
            }
        }
        /// <summary>
        /// Uses the same label matching but scales the tooltip font, reading sScaleSelected as a
        /// percentage: "150" gives 1.5 and a FontSize of 12 * 1.5 = 18. double.Parse runs only when
        /// a key matches and throws if sScaleSelected is not a number in the current culture.
        /// </summary>
        private void AddToolTipToLabel3(List<Label> lblList, Dictionary<string, string> lblToolTipDict)
        {
            foreach (Label lbl in lblList)
            {
                // A label holding a TextBlock is keyed by the TextBlock's Text, and the tooltip is
                // placed on the TextBlock itself rather than on the Label.
                if (lbl.Content is TextBlock)
                {
                    TextBlock textBlock = (lbl.Content as TextBlock);
                    string textInLabel = textBlock.Text;
                    if (lblToolTipDict.ContainsKey(textInLabel))
                    {
                        ToolTip toolTip = new ToolTip();
                        double conversionToPercentage = double.Parse(sScaleSelected) / 100;
                        toolTip.FontSize = 12 * conversionToPercentage;
                        toolTip.Content = lblToolTipDict[textInLabel];
                        textBlock.ToolTip = toolTip;
                    }
                }
                else
                {
                    if (lbl.Content != null)
                    {
                        if (lblToolTipDict.ContainsKey(lbl.Content.ToString()))
                        {
                            ToolTip toolTip = new ToolTip();
                            double conversionToPercentage = double.Parse(sScaleSelected) / 100;
                            toolTip.FontSize = 12 * conversionToPercentage;
                            toolTip.Content = lblToolTipDict[lbl.Content.ToString()];
                            lbl.ToolTip = toolTip;
                        }
                        //for labels that are in obj that user clicked
                        if (lbl.DataContext != null)
                        {
                            // Every section whose ToolTipDict has the DataContext string as a key
                            // assigns a new tooltip. The last matching section in listSections
                            // therefore wins, and this also overrides any match found from Content
                            // above.
                            foreach (var item in listSections)
                            {
                                if (item.ToolTipDict.ContainsKey(lbl.DataContext.ToString()))
                                {
                                    ToolTip toolTip = new ToolTip();
                                    double conversionToPercentage = double.Parse(sScaleSelected) / 100;
                                    toolTip.FontSize = 12 * conversionToPercentage;
                                    toolTip.Content = item.ToolTipDict[lbl.DataContext.ToString()];
                                    lbl.ToolTip = toolTip;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Matches labels the same way but without font scaling. One ToolTip is created for each
        /// label and added to listAllToolTips whether or not it gets attached, so each call adds
        /// exactly one entry per label passed in.
        /// </summary>
        private void AddToolTipToLabel(List<Label> lblList, Dictionary<string, string> lblToolTipDict)
        {
            foreach (Label lbl in lblList)
            {
                ToolTip toolTip = new ToolTip();
                // Labels with null Content get no tooltip, but their empty ToolTip is still added
                // to listAllToolTips.
                if (lbl.Content is TextBlock)
                {
                    TextBlock textBlock = (lbl.Content as TextBlock);
                    string textInLabel = textBlock.Text;
                    if (lblToolTipDict.ContainsKey(textInLabel))
                    {
                        toolTip.Content = lblToolTipDict[textInLabel];
                        textBlock.ToolTip = toolTip;
                    }
                }
                else
                {
                    if (lbl.Content != null)
                    {
                        if (lblToolTipDict.ContainsKey(lbl.Content.ToString()))
                        {
                            toolTip.Content = lblToolTipDict[lbl.Content.ToString()];
                            lbl.ToolTip = toolTip;
                        }
                        //for labels that are in obj that user clicked
                        if (lbl.DataContext != null)
                        {
                            // DataContext is checked only for labels whose Content is non-null and
                            // not a TextBlock. The same ToolTip object is reused, so a later match
                            // overwrites the text set from Content, and the last matching section
                            // decides.
                            foreach (var item in listSections)
                            {
                                if (item.ToolTipDict.ContainsKey(lbl.DataContext.ToString()))
                                {
                                    toolTip.Content = item.ToolTipDict[lbl.DataContext.ToString()];
                                    lbl.ToolTip = toolTip;
                                }
                            }
                        }
                    }
                }
                listAllToolTips.Add(toolTip);
            }
        }
        /// <summary>
        /// Assigns the tooltip text as a plain string instead of a ToolTip object, which WPF shows
        /// in its default tooltip. Nothing from this method is added to listAllToolTips, and the
        /// font size is not scaled.
        /// </summary>
        private void AddToolTipToLabel4(List<Label> lblList, Dictionary<string, string> lblToolTipDict)
        {
            foreach (Label lbl in lblList)
            {
                if (lbl.Content is TextBlock)
                {
                    TextBlock textBlock = (lbl.Content as TextBlock);
                    string textInLabel = textBlock.Text;
                    if (lblToolTipDict.ContainsKey(textInLabel))
                    {
                        textBlock.ToolTip = lblToolTipDict[textInLabel];
                    }
                }
                else
                {
                    if (lbl.Content != null)
                    {
                        if (lblToolTipDict.ContainsKey(lbl.Content.ToString()))
                        {
                            lbl.ToolTip = lblToolTipDict[lbl.Content.ToString()];
                        }
                        //for labels that are in obj that user clicked
                        if (lbl.DataContext != null)
                        {
                            foreach (var item in listSections)
                            {
                                if (item.ToolTipDict.ContainsKey(lbl.DataContext.ToString()))
                                {
                                    lbl.ToolTip = item.ToolTipDict[lbl.DataContext.ToString()];
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Every section's LabelToolTipDict is reset before any section runs MakeLabelDict, so
        /// every build starts from an empty dictionary.
        /// </summary>
        private void MakeLabelDictAllSections()
        {
            foreach (var item in listSections)
            {
                item.LabelToolTipDict = new Dictionary<string, string>();
            }

            foreach (var item in listSections)
            {
                item.MakeLabelDict();
            }
        }
        /// <summary>
        /// Returns without any change when the file is missing. Otherwise it reads the whole file
        /// as one string and applies ReplaceStringWithDict to the raw text before parsing. It then
        /// deserialises the text with no target type, so Newtonsoft returns a JToken tree that is
        /// stored in arrayJSONToolTips.
        /// </summary>
        private void OpenToolTipFile(string toolTipFilename)
        {
            if (CheckFileExists(toolTipFilename))
            {
                using (StreamReader reader = new StreamReader(toolTipFilename))
                {
                    String line = reader.ReadToEnd();
                    line = ReplaceStringWithDict(line);
                    try
                    {
                        arrayJSONToolTips = JsonConvert.DeserializeObject(line);
                    }
                    catch (JsonException e)
                    {
                        // A malformed file gives no tooltips, not those of the language before.
                        arrayJSONToolTips = null;
                        // Only JsonException is caught here; a failure to open or read the file is
                        // not handled in this method.
                        ModernWpf.MessageBox.Show("ERROR! in JSON file: " + toolTipFilename + ": " + e.Message);
                    }
                }
                // Runs even after a parse error, when arrayJSONToolTips is null. listSections and
                // listStringSectionsNames are paired by index, so they must be in the same order,
                // and the names list needs at least as many entries or the index goes out of
                // range.
                for (int x = 0; x < listSections.Count; x++)
                {
                    listSections[x].ToolTipString = ReturnToolTipString(listStringSectionsNames[x]);//each string object is connected to each section object
                }
            }
        }
    }
}
