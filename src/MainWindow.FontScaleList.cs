using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using ModernWpf;
using Newtonsoft.Json;
using System.Windows.Media;
using DrawingColor = System.Drawing.Color;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region SETUP WRAPPER FONT SCALE

        public void SetupWrapperFontScaleMakeList()
        {
            // Everything is rebuilt from scratch, so calling this again replaces rather than
            // appends.
            menuFontScale.Items.Clear();
            listMenuItemFS = new List<MenuItem>();
            listSSWFontScale = new List<SSWFontScale>();

            // get the font scale groups
            foreach (var fontScaleGroup in arrayJSONWFS)
            {
                // for each font scale
                try
                {
                    foreach (var fontScale in fontScaleGroup)
                    {
                        // the entries for that font scale
                        try
                        {
                            // An exception while enumerating entries is caught per font scale: the
                            // rest of that font scale is dropped, but the next one is still read.
                            foreach (var scaleEntry in fontScale)
                            {
                                // create a new SSWFontScale
                                SSWFontScale sswFontScale = new SSWFontScale();
                                // setup it
                                try
                                {
                                    // A missing font scale name or label width becomes an empty
                                    // string, so the constructor never receives null.
                                    string name = "";
                                    if (fontScale.Name != null) name = fontScale.Name;

                                    string labelWidth = "";
                                    if (scaleEntry.LabelWidth != null) labelWidth = scaleEntry.LabelWidth;

                                    sswFontScale = new SSWFontScale(name, labelWidth);
                                }
                                catch (Exception ex)
                                {
                                    ModernWpf.MessageBox.Show("Error: " + scaleEntry.ToString() + " : " + ex.Message.ToString());
                                }
                                // The entry is added even when setup threw, so the list keeps
                                // exactly one item per entry; a failed entry leaves a
                                // default-constructed SSWFontScale.
                                listSSWFontScale.Add(sswFontScale);
                            }
                        }
                        catch (Exception ex) 
                        { 
                            ModernWpf.MessageBox.Show("Error: " + fontScale.ToString() + " : " + ex.Message.ToString()); 
                        }
                    }
                }
                catch (Exception ex) 
                { 
                    ModernWpf.MessageBox.Show("Error: " + fontScaleGroup.ToString() + " : " + ex.Message.ToString()); 
                }
            }
        }

        #endregion
    }
}
