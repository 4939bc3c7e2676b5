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

            // get the font scale wrappers
            foreach (var wfs in arrayJSONWFS)
            {
                // for each serie
                try
                {
                    foreach (var serie in wfs)
                    {
                        // the section for that serie
                        try
                        {
                            // An exception while enumerating sections is caught per serie: the
                            // rest of that serie is dropped, but the next serie is still read.
                            foreach (var section in serie)
                            {
                                // create a new SSWFontScale
                                SSWFontScale sswFontScale = new SSWFontScale();
                                // setup it
                                try
                                {
                                    // A missing serie name or label width becomes an empty string,
                                    // so the constructor never receives null.
                                    string name = "";
                                    if (serie.Name != null) name = serie.Name;

                                    string wrapper = "";
                                    if (section.LabelWidth != null) wrapper = section.LabelWidth;

                                    sswFontScale = new SSWFontScale(name, wrapper);
                                }
                                catch (Exception ex)
                                {
                                    ModernWpf.MessageBox.Show("Error: " + section.ToString() + " : " + ex.Message.ToString());
                                }
                                // The entry is added even when setup threw, so the list keeps
                                // exactly one item per section; a failed section leaves a
                                // default-constructed SSWFontScale.
                                listSSWFontScale.Add(sswFontScale);
                            }
                        }
                        catch (Exception ex) 
                        { 
                            ModernWpf.MessageBox.Show("Error: " + serie.ToString() + " : " + ex.Message.ToString()); 
                        }
                    }
                }
                catch (Exception ex) 
                { 
                    ModernWpf.MessageBox.Show("Error: " + wfs.ToString() + " : " + ex.Message.ToString()); 
                }
            }
        }

        #endregion
    }
}
