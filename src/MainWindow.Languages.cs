/*
 * Fills the language menu from arrayJSONWL by walking three dynamic levels: each language element,
 * each entry in it, and each record of that entry. Every record yields an SSWLanguage built from
 * its code, folder and pixel sizes. Its LanguageFunction becomes a Click handler of the entry's
 * menu item, it is appended to listSSWLanguage, and the item goes into menuLanguage. The position
 * of each SSWLanguage in listSSWLanguage matters later, because TextOfCurrentLanguage uses that
 * index to pick the matching tag dictionary. A failure at any level shows a message, and the loops
 * go on with the next element.
 */
using Microsoft.CSharp.RuntimeBinder;
using ModernWpf;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Controls;
using IxraTro;

namespace IxraTro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        private void GetWrapperLocalizationsVariables()
        {
            foreach (dynamic arrayLanguage in arrayJSONWL)
            {
                try
                {
                    // The nested try blocks keep one bad entry from stopping the others; each
                    // level reports its own part.
                    foreach (dynamic SSWLanguageTranslations in arrayLanguage)
                    {
                        try
                        {
                            // Made once per entry, so every SSWLanguage built from that entry's
                            // records attaches its handler to this same item.
                            MenuItem childItem = new MenuItem();
                            childItem.Header = SSWLanguageTranslations.Name;

                            // Only a placeholder: each successful record replaces it, and a failed
                            // record leaves through continue before the Click wiring reads newSSW.
                            SSWLanguage newSSW = new SSWLanguage();

                            // Each element of the entry yields its own SSWLanguage, Click handler,
                            // list entry and menu add.
                            foreach (dynamic fetchTranslation in SSWLanguageTranslations)
                            {
                                try
                                {
                                    // Empty strings are the fallback, so a missing field reaches
                                    // the SSWLanguage constructor as "" rather than null.
                                    string code = "";
                                    string folder = "";
                                    string widthOfWrapperInPixels = "";
                                    string heightOfWrapperInPixels = "";
                                    string widthLabelInPixels = "";
                                    string widthLabelContextTabInPixels = "";
                                    string widthComboBoxInPixels = "";
                                    string widthComboBoxSystemTabInPixels = "";
                                    string widthComboBoxStartMenuTabInPixels = "";

                                    if (fetchTranslation.Code != null)
                                        code = fetchTranslation.Code;

                                    if (fetchTranslation.Folder != null)
                                        folder = fetchTranslation.Folder;

                                    // The sizes are read only when Code is present; otherwise they
                                    // stay "" while Folder may still be filled.
                                    if (fetchTranslation.Code != null)
                                        widthOfWrapperInPixels = fetchTranslation.WidthOfWrapperInPixels;

                                    if (fetchTranslation.Code != null)
                                        heightOfWrapperInPixels = fetchTranslation.HeightOfWrapperInPixels;

                                    if (fetchTranslation.Code != null)
                                        widthLabelInPixels = fetchTranslation.WidthLabelInPixels;

                                    if (fetchTranslation.Code != null)
                                        widthLabelContextTabInPixels = fetchTranslation.WidthLabelContextTabInPixels;

                                    if (fetchTranslation.Code != null)
                                        widthComboBoxInPixels = fetchTranslation.WidthComboBoxInPixels;

                                    if (fetchTranslation.Code != null)
                                        widthComboBoxSystemTabInPixels = fetchTranslation.WidthComboBoxSystemTabInPixels;

                                    if (fetchTranslation.Code != null)
                                        widthComboBoxStartMenuTabInPixels = fetchTranslation.WidthComboBoxStartMenuTabInPixels;

                                    // All nine arguments are strings in the constructor's
                                    // parameter order, so the compiler cannot catch two sizes
                                    // passed in swapped positions.
                                    newSSW = new SSWLanguage(code, folder, widthOfWrapperInPixels, heightOfWrapperInPixels, widthLabelInPixels, widthLabelContextTabInPixels, widthComboBoxInPixels, widthComboBoxSystemTabInPixels, widthComboBoxStartMenuTabInPixels);
                                }
                                catch (Exception ex)
                                {
                                    // The message shows the failing JSON text and the exception
                                    // text, then the loop moves on without this language.
                                    ModernWpf.MessageBox.Show("Error: " + fetchTranslation.ToString() + " : " + ex.Message.ToString());
                                    // Skips the wiring below, so a record that failed never
                                    // reaches listSSWLanguage or the menu.
                                    continue;
                                }
                                // Handler, list entry and menu add happen together for each
                                // record, which keeps listSSWLanguage in the same order as the
                                // records were read.
                                childItem.Click += newSSW.LanguageFunction;
                                listSSWLanguage.Add(newSSW);

                                menuLanguage.Items.Add(childItem);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Reached when making the menu item or walking the entry's records
                            // fails; the remaining records of this entry are skipped and the next
                            // entry is tried.
                            ModernWpf.MessageBox.Show("Error: " + SSWLanguageTranslations.ToString() + " : " + ex.Message.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outermost guard: a failure while walking arrayLanguage itself reports the
                    // whole language element, and the loop moves on to the next one in
                    // arrayJSONWL.
                    ModernWpf.MessageBox.Show("Error: " + arrayLanguage.ToString() + " : " + ex.Message.ToString());
                }
            }
        }
    }
}
