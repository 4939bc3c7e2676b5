/*
 * Rebuilds thirteen per-area Section objects, reads the program's file version into the window
 * title, and checks whether the installed Windows build is current. Each Section is given fresh
 * empty collections plus the start and end values held in the matching startLineRegion and
 * endLineRegion fields, so those fields must already hold their final values when the rebuild
 * runs. The build check runs in two steps that share state: CompareLTSCBuildNumbers sets
 * currentOSLTSCYear from currentOSBuildNumber, and CompareWindowsBuildsAndDecide reads that year,
 * so the first must run before the second. The second also compares the installed major and minor
 * build strings with reference strings held in the SS...FromGitHub fields, and shows a message box
 * when Windows is behind.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace IxraTro
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Assigns a new Section to each of the thirteen section fields, in a fixed order. Any
        /// Section a field held before is replaced, so items gathered into its collections earlier
        /// are no longer reachable through that field. Every Section gets its own new instances of
        /// each list and dictionary, so filling one section never touches another.
        /// </summary>
        private void ReinitializeSectionVariablesWithLoadedWrapperConfigVariables() {

            // Every constructor call below has the same shape: the start value, two empty strings
            // and about thirty empty collections in the same positional order, then the end value.
            // Only the first and last arguments differ between sections, so a change to the
            // Section constructor's parameters must be made in all thirteen calls alike.
            initialActionsSec = new Section(
                startLineRegionInitialActions, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(), 
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(), 
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionInitialActions);

            // System Protection

            systemProtectionSec = new Section(
                startLineRegionSystemProtection, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(),
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(),
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(),
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionSystemProtection);

            // Privacy

            privacyTelemetrySec = new Section(
                startLineRegionPrivacy, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(), 
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(), 
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionPrivacy);

            // Personalization

            uiPersonalizationSec = new Section(
                startLineRegionPersonalization, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(),
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionPersonalization);

            // OneDrive

            oneDriveSec = new Section(
                startLineRegionOneDrive, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(), 
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionOneDrive);

            // System

            systemSec = new Section(
                startLineRegionSystem, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(),
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(),
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(),
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionSystem);

            // WSL

            wslSec = new Section(
                startLineRegionWSL, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(), 
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionWSL);

            // UWP Apps

            uwpAppsSec = new Section(
                startLineRegionUWPApps, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(), 
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionUWPApps);

            // Gaming

            gamingSec = new Section(
                startLineRegionGaming, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(), 
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionGaming);

            // Scheduled Tasks

            scheduledTasksSec = new Section(
                startLineRegionScheduledTasks, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(),
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionScheduledTasks);

            // Defender & Security

            defenderSecuritySec = new Section(
                startLineRegionDefenderSecurity, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(),
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionDefenderSecurity);

            // Context Menu

            contextMenuSec = new Section(
                startLineRegionContextMenu, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(),
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionContextMenu);

            // Update Policies

            updatePoliciesSec = new Section(
                startLineRegionUpdatePolicies, "", new List<string>(), "", new List<string>(), new Dictionary<string, string>(), new List<RadioButton>(), new List<ComboBox>(), new List<Label>(),
                new Dictionary<string, string>(), new List<CheckBox>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new Dictionary<string, List<ComboBox>>(), 
                new Dictionary<string, List<string>>(), new Dictionary<string, List<CheckBox>>(), new Dictionary<string, List<string>>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>(), new Dictionary<string, List<string>>(), new Dictionary<string, string>(), new List<string>(), new List<ComboBoxGroup>(), 
                new List<TextBoxTriple>(), new List<DualComboBoxSetting>(), new List<Cmbtag>(), new List<CheckComboBox>(), new List<string>(), new List<string>(), new Dictionary<string, bool>(), 
                new List<CmbRequired>(), new List<Cmbchkalter>(), new List<Chkchkalter>(), endLineRegionUpdatePolicies);
        }

        /// <summary>
        /// Builds the window title from the file version of the running executable and stores the
        /// shortened version in SSWVersion for use elsewhere.
        /// </summary>
        private void GetExeVersionAndDisplayInTitleBar() {

            // Get the assembly information
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // FileVersion is read from the version resource of the file at the assembly's
            // location. The Substring on the next step needs at least one dot in this string; with
            // none, LastIndexOf gives -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
            var version = FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;

            // Store the version without its last part
            SSWVersion = version.Substring(0, version.LastIndexOf("."));

            // Set the title with the version number
            Title = "IxraTro " + SSWVersion;
        }

        /// <summary>
        /// Maps the OS build number to an LTSC year string, "2024", "2021", "2019" or "no", which
        /// CompareWindowsBuildsAndDecide then uses to choose an LTSC branch.
        /// </summary>
        private void CompareLTSCBuildNumbers() {
            // currentOSBuildNumber must hold only digits within int range, or int.Parse throws and
            // currentOSLTSCYear keeps whatever value it had before.
            int buildNumber = int.Parse(currentOSBuildNumber);

            // The thresholds are tested from newest to oldest, so a build at or above several of
            // them takes the newest year. This only works while LTSC2024BN is at least LTSC2021BN
            // and LTSC2021BN is at least LTSC2019BN; otherwise a lower branch could never be
            // reached.
            if (buildNumber >= LTSC2024BN) {
                // Any build number at or above the 2024 threshold lands here, including builds
                // newer than any LTSC release.
                currentOSLTSCYear = "2024";
            }
            else if (buildNumber >= LTSC2021BN) {
                // Reached for builds at or above LTSC2021BN but below LTSC2024BN.
                currentOSLTSCYear = "2021";
            }
            else if (buildNumber >= LTSC2019BN) {
                // Reached for builds at or above LTSC2019BN but below LTSC2021BN.
                currentOSLTSCYear = "2019";
            }
            else {
                // Builds below every threshold get "no", which matches none of the LTSC branches
                // in CompareWindowsBuildsAndDecide.
                currentOSLTSCYear = "no";
            }
        }


        /// <summary>
        /// Decides whether to warn that Windows is out of date. Each passing branch returns at
        /// once, and a warning appears only when windowsOSVersion is "win10" or "win11" and no
        /// earlier branch for that version returned. For any other windowsOSVersion value the
        /// method does nothing.
        /// </summary>
        private void CompareWindowsBuildsAndDecide() {

            // Get build numbers once.
            // The major and minor strings must hold only digits within int range. Otherwise
            // int.Parse throws FormatException or OverflowException and no comparison is made.
            int currentOSBNMajorInt = int.Parse(currentOSBuildNumberMajor);
            int currentOSBNMinorInt = int.Parse(currentOSBuildNumberMinor);

            // Get GitHub build numbers once.
            int windows11BNMajorInt = int.Parse(SSWindows11MajorFromGitHub);
            // All eight strings are parsed before any branch runs, even those unused for the
            // current OS. One malformed reference string therefore stops the whole check with an
            // exception, whatever the installed version is.
            int windows11BNMinorInt = int.Parse(SSWindows11MinorFromGitHub);
            // The LTSC reference values are minor build numbers only. In the LTSC branches the
            // major build is not compared; the LTSC year in currentOSLTSCYear stands in for it.
            int windows11LTSC2024BNMinorInt = int.Parse(SSWindows11LTSC2024MinorFromGitHub);
            int windows10LTSC2021BNMinorInt = int.Parse(SSWindows10LTSC2021MinorFromGitHub);
            int windows10LTSC2019BNMinorInt = int.Parse(SSWindows10LTSC2019MinorFromGitHub);
            // The general Windows 10 reference is also a minor number only, compared without any
            // major check.
            int windows10BNMinorInt = int.Parse(SSWindows10MinorFromGitHub);

            // On Windows 11 this returns when the installed major build is above the GitHub major,
            // or equal to it with the installed minor at least the GitHub minor. For example, with
            // GitHub at 22631.4000, installs at 22631.4100 and 26100.1000 return here and one at
            // 22631.3000 does not. An install whose major is below the GitHub major is judged by
            // the branches below.
            if (windowsOSVersion == "win11" && (currentOSBNMajorInt > windows11BNMajorInt || currentOSBNMajorInt == windows11BNMajorInt && currentOSBNMinorInt >= windows11BNMinorInt)) {
                // The installed build is at or past the Windows 11 reference, so no warning is
                // needed.
                return;
            }
            else if (windowsOSVersion == "win11" && currentOSLTSCYear == "2024" && currentOSBNMinorInt >= windows11LTSC2024BNMinorInt) {
                // Reached only when the general Windows 11 check failed, for example when the
                // installed major is below the reference major, and the LTSC year is "2024". The
                // install passes if its minor is at least the LTSC 2024 reference minor.
                return;
            }
            else if (windowsOSVersion == "win10" && currentOSLTSCYear == "2021" && currentOSBNMinorInt >= windows10LTSC2021BNMinorInt) {
                // A Windows 10 install with LTSC year "2021" passes when its minor is at least the
                // LTSC 2021 reference minor.
                return;
            }
            else if (windowsOSVersion == "win10" && currentOSLTSCYear == "2019" && currentOSBNMinorInt >= windows10LTSC2019BNMinorInt) {
                // A Windows 10 install with LTSC year "2019" passes when its minor is at least the
                // LTSC 2019 reference minor.
                return;
            }
            else if (windowsOSVersion == "win10" && currentOSBNMinorInt >= windows10BNMinorInt) {
                // This check applies to every remaining Windows 10 install, including LTSC 2021
                // and 2019 installs that failed their own check above. Such an install still
                // returns here if its minor is at least the general Windows 10 reference minor.
                return;
            }
            else if (windowsOSVersion == "win10") {
                // Reached for Windows 10 only when every Windows 10 branch above failed. The text
                // is followed by the Windows 10 link held in SSWindows10URLFromGitHub.
                ModernWpf.MessageBox.Show("You Windows is out of date. Please run Windows Update. " + SSWindows10URLFromGitHub);
            }
            else if (windowsOSVersion == "win11") {
                // Reached for Windows 11 when both Windows 11 branches failed, for example when
                // the major is below the reference major and the LTSC year is not "2024". The text
                // is followed by the Windows 11 link held in SSWindows11URLFromGitHub.
                ModernWpf.MessageBox.Show("You Windows is out of date. Please run Windows Update. " + SSWindows11URLFromGitHub);
            }
        }
    }
}
