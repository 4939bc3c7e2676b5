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
            // Starts from empty lists on each call, so rebuilding replaces earlier records instead
            // of appending to them.
            menuWindowScale.Items.Clear();
            listMenuItemWS = new List<MenuItem>();
            listSSWWindowScale = new List<SSWWindowScale>();

            foreach (dynamic deviceJSON in arrayJSONWWS)
            {
                // Each nesting level has its own catch, so a malformed entry skips only its own
                // subtree, and every failure shows a separate modal message.
                try
                {
                    foreach (dynamic extendedCardJSON in deviceJSON)
                    {
                        try
                        {
                            foreach (dynamic resolutionJSON in extendedCardJSON)
                            {
                                try
                                {
                                    foreach (dynamic windowScaleJSON in resolutionJSON)
                                    {
                                        try
                                        {
                                            // Created before the settings loop and added below
                                            // even if no setting is read, so every window scale
                                            // entry yields exactly one record, possibly
                                            // default-constructed.
                                            SSWWindowScale sSWWindowScale = new SSWWindowScale();

                                            // When an entry holds several settings, each one
                                            // replaces the record, so only the last setting that
                                            // succeeds is kept.
                                            foreach (dynamic scaleSettingJSON in windowScaleJSON)
                                            {
                                                try
                                                {
                                                    string deviceID = "";
                                                    string vSyncType = "";
                                                    string height = "";
                                                    // The device ID is the card entry's property name,
                                                    // trimmed, not the name of the device entry.
                                                    deviceID = (extendedCardJSON.Name).ToString().Trim();

                                                    // A missing name or height leaves an empty string
                                                    // rather than failing the record.
                                                    if (windowScaleJSON.Name != null)
                                                    {
                                                        vSyncType = windowScaleJSON.Name;
                                                    }
                                                    if (scaleSettingJSON.HeightAdjustInPixels != null)
                                                    {
                                                        height = scaleSettingJSON.HeightAdjustInPixels;
                                                    }

                                                    sSWWindowScale = new SSWWindowScale(deviceID, vSyncType, height);
                                                }
                                                catch (Exception eJSONE)
                                                {
                                                    ModernWpf.MessageBox.Show("Error: " + scaleSettingJSON.ToString() + " : " + eJSONE.Message.ToString());
                                                }
                                            }

                                            // Added even when a setting failed above; the record
                                            // then holds the last successful setting or the
                                            // default one.
                                            listSSWWindowScale.Add(sSWWindowScale);
                                        }
                                        catch (Exception eJSONweI)
                                        {
                                            ModernWpf.MessageBox.Show("Error: " + windowScaleJSON.ToString() + " : " + eJSONweI.Message.ToString());
                                            continue;
                                        }
                                    }
                                }
                                catch (Exception eJSONwr)
                                {
                                    ModernWpf.MessageBox.Show("Error: " + resolutionJSON.ToString() + " : " + eJSONwr.Message.ToString());
                                    continue;
                                }
                            }
                        }
                        catch (Exception eJSONea)
                        {
                            ModernWpf.MessageBox.Show("Error: " + extendedCardJSON.ToString() + " : " + eJSONea.Message.ToString());
                            continue;
                        }
                    }
                }
                catch (Exception eJSON)
                {
                    ModernWpf.MessageBox.Show("Error: " + deviceJSON.ToString() + " : " + eJSON.Message.ToString());
                    continue;
                }
            }
        }
    }
}
