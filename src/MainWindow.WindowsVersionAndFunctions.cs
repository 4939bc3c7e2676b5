/*
 * Reads this machine's Windows build, update revision and edition from the registry into
 * MainWindow fields, cuts section search strings down to their names, and loads a JSON file into
 * arrayJSON. GetWinVerAndEditionId sets the build fields before it calls CompareLTSCBuildNumbers,
 * then sets the OS version and edition fields. LoadJson passes the file text through
 * ReplaceStringWithDict before parsing, and it ends by calling FindLastFunctionPerTab in every
 * case.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows;
using MessageBox = ModernWpf.MessageBox;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        private void GetWinVerAndEditionId()
        {
            using RegistryKey regKeyWinVerEditionID = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
            string currentBuildNumber = regKeyWinVerEditionID.GetValue("CurrentBuildNumber").ToString();
            // The build number and its update revision (UBR), e.g. 22631 and 4100, are what
            // CompareWindowsBuildsAndDecide compares with the online values.
            currentOSBuildNumber = currentBuildNumber;
            currentOSBuildNumberMinor = regKeyWinVerEditionID.GetValue("UBR").ToString();
            currentOSBuildNumberMajor = currentBuildNumber;
            // Runs after the three build fields are set, so it sees this machine's values.
            CompareLTSCBuildNumbers();
            // A build at or above minWindows11BN gives win11. Any lower build, including one below
            // minWindows10BN, gives win10.
            if (int.Parse(currentBuildNumber) >= minWindows11BN)
            {
                windowsOSVersion = "win11";
            }
            else if (int.Parse(currentBuildNumber) >= minWindows10BN)
            {
                windowsOSVersion = "win10";
            }
            else
            {
                windowsOSVersion = "win10";
            }
            string editionID = regKeyWinVerEditionID.GetValue("EditionID").ToString();
            // The first match wins, so the order of tests matters: an ID containing both "Pro" and
            // "Education" maps to Pro. If nothing matches, the field keeps its previous value.
            if (editionID.Contains("Pro"))
            {
                currentEditionProEduEnterHome = "Pro";
            }
            else if (editionID.Contains("Education"))
            {
                currentEditionProEduEnterHome = "Education";
            }
            else if (editionID.Contains("Enterprise"))
            {
                currentEditionProEduEnterHome = "Enterprise";
            }
            else if (editionID.Contains("Home"))
            {
                currentEditionProEduEnterHome = "Home";
            }
            else if (editionID.Contains("2019"))
            {
                currentEditionProEduEnterHome = "2019";
            }
            else if (editionID.Contains("2021"))
            {
                currentEditionProEduEnterHome = "2021";
            }
            else if (editionID.Contains("2024"))
            {
                currentEditionProEduEnterHome = "2024";
            }
        }

        private void GetStringSectionNamesIntoList()
        {
            for (int i = 0; i < listStringSectionsNames.Count; ++i)
            {
                // Keeps the text after the first space, e.g. "Find Printers" becomes "Printers".
                // With no space, IndexOf gives -1, so the whole string is kept. listSections needs
                // at least as many items as listStringSectionsNames.
                listStringSectionsNames[i] = listSections[i].FindString.Substring(listSections[i].FindString.IndexOf(" ") + 1);
            }
        }

        private void LoadJson(string jsonFilename)
        {
            if (CheckFileExists(jsonFilename))
            {
                using (StreamReader r = new StreamReader(jsonFilename))
                {
                    string json = r.ReadToEnd();
                    json = ReplaceStringWithDict(json);
                    try
                    {
                        arrayJSON = JsonConvert.DeserializeObject(json);
                    }
                    catch (JsonReaderException ex)
                    {
                        // On a parse error, arrayJSON keeps its previous value.
                        MessageBox.Show("ERROR! in JSON file: " + jsonFilename + ": " + ex.Message);
                    }
                }
            }
            // Runs even when the file is missing or fails to parse.
            FindLastFunctionPerTab();
        }
    }
}
