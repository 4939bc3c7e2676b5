/*
 * Reads a JSON file of entries and sorts each entry's Function text into a before list or an after
 * list by its Region, and also sets label widths within a section. LoadJsonBeforeAfter fills
 * arrayJSONBeforeAfter, which ConvertJsonBeforeAfterToList then walks, so loading must come first.
 * Failures are reported in message boxes, not thrown.
 */
using ModernWpf;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using MessageBox = ModernWpf.MessageBox;
using SearchOption = System.IO.SearchOption;

namespace IxraTro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Gives every label in the section the same width.
        /// </summary>
        private void ChangeLabelWidthOfSection(Section sec, int iWidth)
        {
            foreach (Label lbl in sec.Labels)
            {
                lbl.Width = iWidth;
            }
        }

        private void LoadJsonBeforeAfter()
        {
            if (CheckFileExists(beforeAfterJSONFilename))
            {
                using (StreamReader r = new StreamReader(beforeAfterJSONFilename))
                {
                    string json = r.ReadToEnd();

                    try
                    {
                        // Deserialized without a target type, so each entry's Region and Function
                        // are looked up by name at runtime during conversion.
                        arrayJSONBeforeAfter = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                    }
                    catch (Newtonsoft.Json.JsonReaderException e)
                    {
                        MessageBox.Show("ERROR! in JSON file: " + beforeAfterJSONFilename + ": " + e.Message);
                    }
                }
            }
            else
            {
                MessageBox.Show(beforeAfterJSONFilename + " " + messageBoxDoesNotExist);
            }
        }

        private void ConvertJsonBeforeAfterToList()
        {
            foreach (var jsonobj in arrayJSONBeforeAfter)
            {
                try
                {
                    // Entries whose Region is neither "before" nor "after", or whose Function is
                    // empty, are skipped.
                    if(jsonobj.Region == "before"){
                      if (jsonobj.Function != ""){
                          listStringBefore.Add(jsonobj.Function.ToString());
                      }
                    } else
                    {
                        if (jsonobj.Region == "after")
                        {
                            if (jsonobj.Function != "")
                            {
                                listStringAfter.Add(jsonobj.Function.ToString());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one entry is reported, and the loop goes on with the rest.
                    MessageBox.Show(jsonobj.Function.ToString() + " error! " + ex.Message);
                }
            }
        }
    }
}
