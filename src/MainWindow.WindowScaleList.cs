/*
 * Rebuilds the window-scale list from the parsed JSON in arrayJSONWWS by walking four nested
 * levels (language group, language, scale group, scale) and turning each scale into one
 * SSWWindowScale. The menu and both lists are reset before reading, so a repeated call replaces
 * earlier results instead of appending to them. Each level has its own try/catch that shows the
 * failing JSON fragment in a message box and goes on to the next sibling, so one malformed entry
 * does not stop the rest from loading.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Point = System.Windows.Point;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        public void SetupWrapperWindowScaleMakeList()
        {
            menuWindowScale.Items.Clear();
            listMenuItemWS = new List<MenuItem>();
            listSSWWindowScale = new List<SSWWindowScale>();

            foreach (dynamic languageGroupJSON in arrayJSONWWS)
            {
                try
                {
                    foreach (dynamic languageJSON in languageGroupJSON)
                    {
                        try
                        {
                            foreach (dynamic scaleGroupJSON in languageJSON)
                            {
                                try
                                {
                                    foreach (dynamic scaleJSON in scaleGroupJSON)
                                    {
                                        try
                                        {
                                            // This default instance is what gets added for a scale
                                            // with no entries, or one whose every entry fails.
                                            SSWWindowScale sSWWindowScale = new SSWWindowScale();

                                            // Each entry replaces sSWWindowScale outright, so only
                                            // the last one counts: if a scale's entries give 10
                                            // and then 20, the added object carries 20.
                                            foreach (dynamic scaleEntryJSON in scaleJSON)
                                            {
                                                try
                                                {
                                                    // Both stay empty when the scale has no name or the
                                                    // entry lacks HeightAdjustInPixels, and they are
                                                    // passed to the constructor that way.
                                                    string scaleName = "";
                                                    string heightAdjust = "";
                                                    // The language code is the language entry's property
                                                    // name, trimmed, not the name of the group entry.
                                                    string languageCode = languageJSON.Name.ToString().Trim();

                                                    if (scaleJSON.Name != null)
                                                    {
                                                        scaleName = scaleJSON.Name;
                                                    }
                                                    if (scaleEntryJSON.HeightAdjustInPixels != null)
                                                    {
                                                        heightAdjust = scaleEntryJSON.HeightAdjustInPixels;
                                                    }

                                                    sSWWindowScale = new SSWWindowScale(languageCode, scaleName, heightAdjust);
                                                }
                                                catch (Exception ex)
                                                {
                                                    // An entry failure is handled here and never reaches
                                                    // the scale-level catch, so the scale is still added
                                                    // with the value it held before the failing entry.
                                                    ModernWpf.MessageBox.Show("Error: " + scaleEntryJSON.ToString() + " : " + ex.Message.ToString());
                                                }
                                            }

                                            // At most one object is added per scale, however many
                                            // entries it had.
                                            listSSWWindowScale.Add(sSWWindowScale);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure at this level drops only the current
                                            // scale, and the loop goes on with the next one.
                                            ModernWpf.MessageBox.Show("Error: " + scaleJSON.ToString() + " : " + ex.Message.ToString());
                                            continue;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ModernWpf.MessageBox.Show("Error: " + scaleGroupJSON.ToString() + " : " + ex.Message.ToString());
                                    continue;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ModernWpf.MessageBox.Show("Error: " + languageJSON.ToString() + " : " + ex.Message.ToString());
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Objects already built from earlier languages in this group stay in
                    // listSSWWindowScale when a later part of the group fails.
                    ModernWpf.MessageBox.Show("Error: " + languageGroupJSON.ToString() + " : " + ex.Message.ToString());
                    continue;
                }
            }
        }
    }
}
