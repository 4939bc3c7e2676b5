/*
 * Collects the function names of the entries in arrayJSON whose Region equals the given region,
 * adding Function2 after Function when it is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Win32;
using ModernWpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using File = System.IO.File;

namespace IxraTro{
    public partial class MainWindow : Window{
        
        private List<string> ReturnAllFunctionNamesOnly(string region, string dataVersion, string winVer){
            var FunctionsOnly = new List<string>();
            foreach (var Item in arrayJSON) //Json object
            {
                try
                {
                    int counter = 0;

                    if(Item.Region == region){
                        // An entry whose Arg is null throws here, so the catch below reports it
                        // and none of its names are added.
                        foreach (var item in Item.Arg) //Arg is a JSON array
                        {
                            counter++;
                        }
                            // Both names go into temp first, so an entry contributes Function then
                            // Function2 together.
                            List<String> temp = new List<String>();
                            temp.Add(Item.Function.ToString());
                            if(Item.Function2 != null){
                                temp.Add(Item.Function2.ToString());
                            }
                            FunctionsOnly.AddRange(temp);
                    }
                }
                catch (Exception ex)
                {
                    // A failing entry is reported and skipped, and the loop continues with the
                    // next one.
                    ModernWpf.MessageBox.Show(Item.Function.ToString() + " error! " + ex.Message);
                }
            }
            // Names keep entry order and may repeat; the list is empty when no Region matches.
            return FunctionsOnly;
        }
    }
}
