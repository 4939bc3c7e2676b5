/*
 * Applies the window, font and tooltip scales chosen in the scale menus to the window and to its
 * shared control lists, and highlights the chosen item in each menu. It also fills the two
 * digit-word lookup maps and the per-edition section lists, and writes text files with a method
 * picked by the loaded PowerShell version. The scale methods read the current scale objects
 * (currentSSWWindowScale, currentSSWFontScale, currentSSWToolTipScale) and keep their headers in
 * the sScaleSelected, sFontScaleSelected and sToolTipScaleSelected strings. The Color*Menu methods
 * then use those strings to choose which menu item to highlight.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region JSON TRANSLATION, SECTIONS & FILE WRITING

        private void CreateDictForJsonTranslationNumericToLiteral()
        {
            // Each call builds a new dictionary, so calling it again does not raise the
            // duplicate-key error of Add. Keys and values keep their double quotes, so "\"3\""
            // maps to "\"Three\"".
            dctStrStrItemNumericToLiteral = new Dictionary<String, String>();
            dctStrStrItemNumericToLiteral.Add("\"0\"", "\"Zero\"");
            dctStrStrItemNumericToLiteral.Add("\"1\"", "\"One\"");
            dctStrStrItemNumericToLiteral.Add("\"2\"", "\"Two\"");
            dctStrStrItemNumericToLiteral.Add("\"3\"", "\"Three\"");
            dctStrStrItemNumericToLiteral.Add("\"4\"", "\"Four\"");
            dctStrStrItemNumericToLiteral.Add("\"5\"", "\"Five\"");
            dctStrStrItemNumericToLiteral.Add("\"6\"", "\"Six\"");
            dctStrStrItemNumericToLiteral.Add("\"7\"", "\"Seven\"");
            dctStrStrItemNumericToLiteral.Add("\"8\"", "\"Eight\"");
            dctStrStrItemNumericToLiteral.Add("\"9\"", "\"Nine\"");
        }

        private void CreateDictForJsonTranslationFromLiteralToNumeric()
        {
            // Unlike the numeric-to-literal map, these keys and values carry no quote characters.
            dctStrStrItemLiteralToNumeric = new Dictionary<String, String>();
            dctStrStrItemLiteralToNumeric.Add("Zero", "0");
            dctStrStrItemLiteralToNumeric.Add("One", "1");
            dctStrStrItemLiteralToNumeric.Add("Two", "2");
            dctStrStrItemLiteralToNumeric.Add("Three", "3");
            dctStrStrItemLiteralToNumeric.Add("Four", "4");
            dctStrStrItemLiteralToNumeric.Add("Five", "5");
            dctStrStrItemLiteralToNumeric.Add("Six", "6");
            dctStrStrItemLiteralToNumeric.Add("Seven", "7");
            dctStrStrItemLiteralToNumeric.Add("Eight", "8");
            dctStrStrItemLiteralToNumeric.Add("Nine", "9");
        }


        private void ShowMessageBox()
        {
            ModernWpf.MessageBox.Show("i");
        }

        private void MakeListSectionsForLTSC()
        {
            // The 2019 list has nine sections and omits wslSec and gamingSec. The 2021 and 2024
            // lists hold the same eleven sections in the same order.
            listSectionsLTSC2019 = new() { initialActionsSec, systemProtectionSec, privacyTelemetrySec, uiPersonalizationSec, systemSec, scheduledTasksSec, defenderSecuritySec, contextMenuSec, updatePoliciesSec };
            listSectionsLTSC2021 = new() { initialActionsSec, systemProtectionSec, privacyTelemetrySec, uiPersonalizationSec, systemSec, wslSec, gamingSec, scheduledTasksSec, defenderSecuritySec, contextMenuSec, updatePoliciesSec };
            listSectionsLTSC2024 = new() { initialActionsSec, systemProtectionSec, privacyTelemetrySec, uiPersonalizationSec, systemSec, wslSec, gamingSec, scheduledTasksSec, defenderSecuritySec, contextMenuSec, updatePoliciesSec };
        }
        private void WriteToFile(string sFilePath, string sString)
        {
            // When the loaded version is below both thresholds, neither branch runs and nothing is
            // written.
            if (CompareStrings(powerShellVersionLoaded, minPS7ver) >= 0)
            {
                // WriteAllText writes UTF-8 without a byte order mark and adds no trailing
                // newline.
                File.WriteAllText(sFilePath, sString);
            }
            else if (CompareStrings(powerShellVersionLoaded, minPS5ver) >= 0)
            {
                // The false argument overwrites any existing file. UTF8Encoding(true) emits a byte
                // order mark, and WriteLine appends a line terminator after the text.
                using (StreamWriter outputFile = new StreamWriter(sFilePath, false, new UTF8Encoding(true)))
                {
                    outputFile.WriteLine(sString);
                }
            }
        }
        #endregion

        #region SCALES MENUITEMS CODE
        public void ScaleUI()
        {
            //set height
            this.Height = (double.Parse(currentSSWLanguage.HeightOfWrapperInPixels) + double.Parse(currentSSWWindowScale.HeightAdjustInPixels)) * (double.Parse(currentSSWWindowScale.Header) / 100);
            // Header holds a percentage. For example, wrapper height 600, adjust 20 and header
            // "125" give (600 + 20) × 1.25 = 775. A wrapper width of 800 gives 1000.
            this.Width = double.Parse(currentSSWLanguage.WidthOfWrapperInPixels) * (double.Parse(currentSSWWindowScale.Header) / 100);

            sScaleSelected = currentSSWWindowScale.Header;

            foreach (ToolTip toolTip in listAllToolTips)
            {
                // Tooltip text scales from a base size of 14, so a scale of "125" gives a font
                // size of 17.5.
                toolTip.FontSize = 14 * (double.Parse(sScaleSelected) / 100);
            }
            ColorWindowScalesMenu();
        }
        public void FontScaleUI()
        {
            // fs is the font size, applied directly as the image height and as the text size of
            // every listed control. ws is the label width, which is also reused as the Save
            // button's left margin.
            int fs = int.Parse(currentSSWFontScale.Header.ToString());
            int ws = int.Parse(currentSSWFontScale.LabelWidth.ToString());

            foreach (Image im in listAllImages)
            {
                im.Height = fs;
            }
            foreach (TextBlock tb in listAllTextBlocks)
            {
                tb.FontSize = fs;
            }
            foreach (Label lb in listAllLabels)
            {
                lb.FontSize = fs;
                lb.Width = ws;
            }
            foreach (ComboBox cmb in listAllComboBoxs)
            {
                cmb.FontSize = fs;
            }
            foreach (CheckBox chk in listAllCheckBoxs)
            {
                // Checkboxes are scaled by a transform instead of a font size, with 14 as the
                // base. For example, fs = 21 gives a factor of 1.5 in both directions.
                float fsv = fs / 14f;
                chk.LayoutTransform = new ScaleTransform(1 * fsv, 1 * fsv);
            }
            foreach (CheckComboBox cmbchk in listAllCmbchks)
            {
                // Each checkbox inside a CheckComboBox is scaled the same way, and the combo box
                // that hosts them gets the plain font size.
                foreach (CheckBox chk in cmbchk.LstChk)
                {
                    float fsv = fs / 14f;
                    chk.LayoutTransform = new ScaleTransform(1 * fsv, 1 * fsv);
                }
                cmbchk.MainCmb.FontSize = fs;
            }
            foreach (TextBox tb in listAllTextBoxs)
            {
                tb.FontSize = fs;
            }
            foreach (Button b in listAllButtons)
            {
                b.FontSize = fs;
                // Equals on the string literal compares it with the button's Tag object, so only a
                // button tagged exactly "btnSave" gets the margin.
                if ("btnSave".Equals(b.Tag))
                {
                    b.Margin = new Thickness(ws, 0, 0, 0);
                }
            }

            ColorFontScalesMenu();
        }

        public void ToolTipScaleUI()
        {
            sToolTipScaleSelected = currentSSWToolTipScale.Header;

            foreach (ToolTip toolTip in listAllToolTips)
            {
                // Here the tooltip header is used directly as the font size, with no window-scale
                // factor.
                toolTip.FontSize = int.Parse(sToolTipScaleSelected);
            }
            ColorToolTipScalesMenu();
        }

        public void GetCurrentScaleAndCreateCurrentScaleInNewLanguageAndScaleUI()
        {
            foreach (MenuItem mi in listMenuItemWS)  //listMenuItemWS
            {
                // Header matching is by substring and the loop does not break, so the last menu
                // item whose header contains sScaleSelected becomes the current window scale.
                if (mi.Header.ToString().Contains(sScaleSelected))
                {
                    currentSSWWindowScale = (SSWWindowScale)mi.DataContext;
                }
            }

            //set height
            this.Height = (double.Parse(currentSSWLanguage.HeightOfWrapperInPixels) + double.Parse(currentSSWWindowScale.HeightAdjustInPixels)) * (double.Parse(currentSSWWindowScale.Header) / 100);
            this.Width = double.Parse(currentSSWLanguage.WidthOfWrapperInPixels) * (double.Parse(currentSSWWindowScale.Header) / 100);

            sScaleSelected = currentSSWWindowScale.Header;
            sToolTipScaleSelected = currentSSWToolTipScale.Header;

            foreach (ToolTip toolTip in listAllToolTips)
            {
                // Tooltip size combines both scales. For example, tooltip header "14" with window
                // scale "150" gives 21.
                toolTip.FontSize = int.Parse(sToolTipScaleSelected) * (double.Parse(sScaleSelected) / 100);
            }
            ColorWindowScalesMenu();
            ColorToolTipScalesMenu();
            ColorFontScalesMenu();
            // FontScaleUI and ToolTipScaleUI run after the menus are colored, and each recolors
            // its own menu at its end.
            FontScaleUI();
            ToolTipScaleUI();
        }

        private void ColorFontScalesMenu()
        {
            foreach (MenuItem mi in listMenuItemFS)
            {
                // Clearing the local values drops any earlier highlight, so the menu items fall
                // back to their styled colors before the selected one is marked.
                mi.ClearValue(Control.BackgroundProperty);
                mi.ClearValue(Control.ForegroundProperty);
            }

            Brush highlight = (Brush)new BrushConverter().ConvertFrom("#FFa34054");

            sFontScaleSelected = currentSSWFontScale.Header;
            foreach (MenuItem mi in listMenuItemFS)
            {
                SSWFontScale fontScale = (SSWFontScale)mi.DataContext;
                // Selection is matched by substring, so every item whose header contains the
                // selected header gets highlighted.
                if (fontScale.Header.ToString().Contains(sFontScaleSelected))
                {
                    mi.Foreground = Brushes.White;
                    mi.Background = highlight;
                }
            }
        }

        private void ColorToolTipScalesMenu()
        {
            foreach (MenuItem mi in listMenuItemTS)
            {
                mi.ClearValue(Control.BackgroundProperty);
                mi.ClearValue(Control.ForegroundProperty);
            }

            Brush highlight = (Brush)new BrushConverter().ConvertFrom("#FFa34054");

            // The selected tooltip header is refreshed from the current scale object before the
            // menu items are compared against it.
            sToolTipScaleSelected = currentSSWToolTipScale.Header;
            foreach (MenuItem mi in listMenuItemTS)
            {
                SSWToolTipScale toolTipScale = (SSWToolTipScale)mi.DataContext;
                if (toolTipScale.Header.ToString().Contains(sToolTipScaleSelected))
                {
                    mi.Foreground = Brushes.White;
                    mi.Background = highlight;
                }
            }
        }
        private void ColorWindowScalesMenu()
        {
            foreach (MenuItem mi in listMenuItemWS)
            {
                mi.ClearValue(Control.BackgroundProperty);
                mi.ClearValue(Control.ForegroundProperty);
            }

            Brush highlight = (Brush)new BrushConverter().ConvertFrom("#FFa34054");

            foreach (MenuItem mi in listMenuItemWS)  //listMenuItemWS
            {
                SSWWindowScale windowScale = (SSWWindowScale)mi.DataContext;
                // Unlike the font and tooltip menus, the window-scale menu requires an exact
                // header match with sScaleSelected.
                if (windowScale.Header == sScaleSelected)
                {
                    mi.Foreground = Brushes.White;
                    mi.Background = highlight;
                }
            }
        }
        #endregion
    }
}
