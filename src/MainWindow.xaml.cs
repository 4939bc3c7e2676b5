/*
 * Drives the wrapper's startup: the constructor reads the config JSON, stops if the files it names
 * are missing, and then loads languages, window, font and tooltip scales, detects this machine,
 * builds tabs from the functions JSON and opens the script in the folder above the program. All
 * state is kept in fields of the window, plus a few public static fields that other classes read.
 * The call order matters because later steps read fields filled by earlier ones: file names come
 * from the config, the section list needs the reinitialized sections, and scaling runs last, after
 * the tabs and the script are loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        #region Variables

        // Read as MainWindow.X by the scale, language and About classes.
        public static string sScaleSelected = "100";
        /// <summary>
        /// These fields are static, so one value is shared by the whole program. The constructor
        /// assigns currentSSWLanguage itself, while the scale fields are left to the scale setup
        /// calls.
        /// </summary>
        public static SSWWindowScale currentSSWWindowScale;
        public static SSWFontScale currentSSWFontScale;
        public static SSWToolTipScale currentSSWToolTipScale;
        public static SSWLanguage currentSSWLanguage;
        public static string OSLanguage;

        // Data files. Only the config's own name is fixed; it names the others.
        string wrapperConfigJSONFilename = "WrapperConfig.json";
        /// <summary>
        /// Each of these names starts null. It gets a value only if the config parsed, because the
        /// constructor reads config variables only when arrayJSONWC is not null.
        /// </summary>
        string wrapperLocalizationsJSONFilename;
        string wrapperWindowScalesJSONFilename;
        string wrapperToolTipScalesJSONFilename;
        string wrapperFontScalesJSONFilename;
        string beforeAfterJSONFilename;
        string functionsJSONFilename;
        string toolTipsJSONFilename;
        string ps1Filename;
        string psm1Filename;
        string runPs1Filename;
        string psd1Filename;
        string folderPsd1Filename;
        string pathPsd1Filename;
        string autosaveFilename;
        string wtFileExeLocation;
        string sswEXEfolderPath;
        string parentFolder;

        // Parsed JSON files
        dynamic arrayJSON;
        /// <summary>
        /// These fields are dynamic, so member access on the parsed JSON is resolved at run time. A
        /// missing key fails only when it is read, not when the file is loaded.
        /// </summary>
        dynamic arrayJSONBeforeAfter;
        dynamic arrayJSONToolTips;
        dynamic arrayJSONWC;
        dynamic arrayJSONWL;
        dynamic arrayJSONWWS;
        dynamic arrayJSONWTS;
        dynamic arrayJSONWFS;

        // Region markers of the script, from the config
        string startLineRegionInitialActions;
        string endLineRegionInitialActions;
        string startLineRegionSystemProtection;
        string endLineRegionSystemProtection;
        string startLineRegionPrivacy;
        string endLineRegionPrivacy;
        string startLineRegionPersonalization;
        string endLineRegionPersonalization;
        string startLineRegionOneDrive;
        string endLineRegionOneDrive;
        string startLineRegionSystem;
        string endLineRegionSystem;
        string startLineRegionWSL;
        string endLineRegionWSL;
        string startLineRegionUWPApps;
        string endLineRegionUWPApps;
        string startLineRegionGaming;
        string endLineRegionGaming;
        string startLineRegionScheduledTasks;
        string endLineRegionScheduledTasks;
        string startLineRegionDefenderSecurity;
        string endLineRegionDefenderSecurity;
        string startLineRegionContextMenu;
        string endLineRegionContextMenu;
        string startLineRegionUpdatePolicies;
        string endLineRegionUpdatePolicies;
        string lineToFindInPS1ToGetTopOfScriptTopLine;
        string lineToFindInPS1ToGetTopOfScriptBottomLine;

        // Message texts: English until the language says otherwise
        const string messageBoxDoesNotExistEN = "does not exist.";
        /// <summary>
        /// Each message has one constant per language. The instance fields below start with the
        /// English text and are the ones that are shown, so switching language means reassigning
        /// them.
        /// </summary>
        const string messageBoxDoesNotExistRU = "не существует.";
        const string messageBoxDoesNotExistDE = "existiert nicht.";
        const string messageBoxFilesMissingCloseEN = "Files of the program are missing. The program closes.";
        const string messageBoxFilesMissingCloseRU = "Отсутствуют файлы программы. Программа будет закрыта.";
        const string messageBoxFilesMissingCloseDE = "Dateien des Programms fehlen. Das Programm wird beendet.";
        const string messageBoxMaybeFilesNotUnzippedProperlyEN = "Maybe the archive was not unzipped properly.";
        const string messageBoxMaybeFilesNotUnzippedProperlyRU = "Возможно, архив был распакован неправильно.";
        const string messageBoxMaybeFilesNotUnzippedProperlyDE = "Vielleicht wurde das Archiv nicht richtig entpackt.";
        const string messageBoxYourWindowsIsNotCompatibleEN = "The loaded script is not made for this version of Windows.";
        const string messageBoxYourWindowsIsNotCompatibleRU = "Загруженный скрипт не предназначен для этой версии Windows.";
        const string messageBoxYourWindowsIsNotCompatibleDE = "Das geladene Skript ist nicht für diese Windows-Version gemacht.";
        string messageBoxDoesNotExist = messageBoxDoesNotExistEN;
        string messageBoxFilesMissingClose = messageBoxFilesMissingCloseEN;
        string messageBoxMaybeFilesNotUnzippedProperly = messageBoxMaybeFilesNotUnzippedProperlyEN;
        string messageBoxYourWindowsIsNotCompatible = messageBoxYourWindowsIsNotCompatibleEN;
        /// <summary>
        /// These three messages have no other-language constants here, so they stay English unless
        /// some code reassigns them.
        /// </summary>
        string messageBoxPS1FileHasToBeInFolder = "The script has to be in the folder that holds its module.";
        string messageBoxPresetNotComp = "is not compatible with this program.";
        string messageBoxPresetDoesNotMatchOS = "The loaded script does not match this Windows edition.";

        // Scales and languages
        string sToolTipScaleSelected;
        string sFontScaleSelected;
        string windowScalePreset;
        string fontScalePreset;
        string toolTipScalePreset;
        float toolTipDurationInSeconds;
        string sScale = "Scale";
        string sScaleUp = "Scale up";
        string sScaleDown = "Scale down";
        List<SSWWindowScale> listSSWWindowScale = new List<SSWWindowScale>();
        List<SSWFontScale> listSSWFontScale = new List<SSWFontScale>();
        List<SSWToolTipScale> listSSWToolTipScale = new List<SSWToolTipScale>();
        List<SSWLanguage> listSSWLanguage = new List<SSWLanguage>();
        List<string> listCodeLanguages = new List<string>();
        List<MenuItem> listMenuItemWS = new List<MenuItem>();
        List<MenuItem> listMenuItemTS = new List<MenuItem>();
        List<MenuItem> listMenuItemFS = new List<MenuItem>();

        // Windows, PowerShell and terminal of this machine
        string currentOSBuildNumber;
        string currentOSBuildNumberMajor;
        string currentOSBuildNumberMinor;
        string currentOSLTSCYear;
        string windowsOSVersion;
        string currentEditionProEduEnterHome = "";
        string cpuArch;
        string powerShellVersion7Installed;
        string powerShellVersion5_1Installed;
        bool boolWTInstalled;
        /// <summary>
        /// Windows build numbers are stored as ints so they can be compared numerically with the
        /// detected build.
        /// </summary>
        int LTSC2019BN = 17763;
        int LTSC2021BN = 19044;
        int LTSC2024BN = 26100;
        int minWindows10BN = 10240;
        int minWindows11BN = 22000;
        /// <summary>
        /// Minimum PowerShell versions are kept as strings, in the same form as the detected
        /// version fields above.
        /// </summary>
        string minPS5ver = "5.1";
        string minPS7ver = "7.0";
        string SSWVersion;
        string SSWindows11MajorFromGitHub;
        string SSWindows11MinorFromGitHub;
        string SSWindows11LTSC2024MinorFromGitHub;
        string SSWindows10LTSC2021MinorFromGitHub;
        string SSWindows10LTSC2019MinorFromGitHub;
        string SSWindows10MinorFromGitHub;
        string SSWindows10URLFromGitHub;
        string SSWindows11URLFromGitHub;

        // The loaded script
        string scriptTop;
        /// <summary>
        /// scriptTop starts null. The constructor calls AssignScriptTopDefaultToScriptTop before
        /// any script is loaded.
        /// </summary>
        string scriptTopDefault = "#Requires -RunAsAdministrator";
        string selectString;
        string win10or11Loaded;
        string LTSCYearLoaded;
        string ARMLoaded;
        string LTSCversionLoaded;
        string powerShellVersionLoaded;
        bool boolLTSC;
        bool boolOpenPS1Successful;
        List<string> listStringBefore = new List<string>();
        List<string> listStringAfter = new List<string>();

        // Sections in the script's order
        Section initialActionsSec;
        Section systemProtectionSec;
        Section privacyTelemetrySec;
        Section uiPersonalizationSec;
        Section oneDriveSec;
        Section systemSec;
        Section wslSec;
        Section uwpAppsSec;
        Section gamingSec;
        Section scheduledTasksSec;
        Section defenderSecuritySec;
        Section contextMenuSec;
        Section updatePoliciesSec;
        /// <summary>
        /// The empty list made here is replaced in the constructor once the Section fields have
        /// been set up.
        /// </summary>
        List<Section> listSections = new List<Section>();
        List<Section> listSectionsLTSC2019;
        List<Section> listSectionsLTSC2021;
        List<Section> listSectionsLTSC2024;
        /// <summary>
        /// The list is pre-sized to 13 null entries, one per Section field, so names can be
        /// assigned by index. Calling Add would append after these 13 slots rather than fill them.
        /// </summary>
        List<string> listStringSectionsNames = new List<string>(new string[13]);
        string sInitialActions;
        string sSystemProtection;
        string sPrivacyTelemetry;
        string sUIPersonalization;
        string sOneDrive;
        string sSystem;
        string sWSL;
        string sUWPApps;
        string sGaming;
        string sScheduledTasks;
        string sMicrosoftDefenderSecurity;
        string sContextMenu;
        string sUpdatePolicies;
        /// <summary>
        /// These start as empty strings rather than null, so they can be compared or concatenated
        /// before any script sets them.
        /// </summary>
        string sInitialActionsLastFunction = "";
        string sSystemProtectionLastFunction = "";
        string sPrivacyLastFunction = "";
        string sPersonalizationLastFunction = "";
        string sOneDriveLastFunction = "";
        string sSystemLastFunction = "";
        string sWSLLastFunction = "";
        string sUWPAppsLastFunction = "";
        string sGamingLastFunction = "";
        string sScheduledTasksLastFunction = "";
        string sDefenderSecurityLastFunction = "";
        string sContextMenuLastFunction = "";
        string sUpdatePoliciesLastFunction = "";
        List<string> lstLastFunction = new List<string>();

        // Every control the tabs hold, for the font scale
        List<Image> listAllImages = new List<Image>();
        List<TextBlock> listAllTextBlocks = new List<TextBlock>();
        List<Label> listAllLabels = new List<Label>();
        List<ComboBox> listAllComboBoxs = new List<ComboBox>();
        List<CheckBox> listAllCheckBoxs = new List<CheckBox>();
        List<CheckComboBox> listAllCmbchks = new List<CheckComboBox>();
        List<TextBox> listAllTextBoxs = new List<TextBox>();
        List<Button> listAllButtons = new List<Button>();
        List<ToolTip> listAllToolTips = new List<ToolTip>();

        // Autosave
        DispatcherTimer autoSaveTimer;
        int autosaveIntervalInSeconds;
        int autosaveIntervalInSecondsCopyToAdd;
        string stringTimerMenuAutosaveHeader = "Autosave";

        // Skip items, texts of the languages and the digit words of the JSON files
        string sSkip = "Skip";
        List<string> listStringSkip = new List<string>();
        Dictionary<string, string> dictStrStrSkipVariables = new Dictionary<string, string>();
        List<Dictionary<string, string>> listDictStrStrSkipVariables = new List<Dictionary<string, string>>();
        /// <summary>
        /// Both dictionaries are null until the first two calls in the constructor, so nothing that
        /// reads the JSON may run before those calls.
        /// </summary>
        Dictionary<string, string> dctStrStrItemNumericToLiteral;
        Dictionary<string, string> dctStrStrItemLiteralToNumeric;
        bool boolAlreadyRefreshed;
        string currentSelectedTheme = "light";

        #endregion

        /// <summary>
        /// Reads the wrapper's data files, builds the tabs and menus, detects this machine and
        /// loads the script that lies in the folder above the program, if any.
        /// </summary>
        public MainWindow()
        {
            // This must run first, because it creates the XAML controls that the later setup steps
            // use.
            InitializeComponent();

            CreateDictForJsonTranslationNumericToLiteral();
            CreateDictForJsonTranslationFromLiteralToNumeric();
            // sswEXEfolderPath is read when computing parentFolder near the end of the
            // constructor, so whatever sets it has to run before that point.
            GetFolderPathOfWrapperProgram();
            GetExeVersionAndDisplayInTitleBar();
            GetLanguageStartupLoadStringsForMessageBoxBasedOnLanguage();

            // The config first, then the files it names
            LoadWrapperConfigJson();
            // If the config failed to load, its variables are skipped and every file name besides
            // the config's stays null. WrapperFilesExist then decides whether startup continues.
            if (arrayJSONWC != null)
            {
                GetWrapperConfigVariables();
            }
            if (!WrapperFilesExist())
            {
                // Shutdown does not end the constructor by itself. The return stops every later
                // step from running against missing or unnamed files.
                Application.Current.Shutdown();
                return;
            }

            ReinitializeSectionVariablesWithLoadedWrapperConfigVariables();
            // The list is built after the reinitialization so it captures the Section objects that
            // call leaves in the fields. Building it earlier would capture their previous values.
            // The list follows the order of the sections in the script.
            listSections = new List<Section> { initialActionsSec, systemProtectionSec, privacyTelemetrySec, uiPersonalizationSec, oneDriveSec, systemSec, wslSec, uwpAppsSec, gamingSec, scheduledTasksSec, defenderSecuritySec, contextMenuSec, updatePoliciesSec };
            MakeListSectionsForLTSC();
            GetNamesOfSections();
            GetStringSectionNamesIntoList();

            LoadWrapperLocalizationsJson();
            GetWrapperLocalizationsVariables();
            // listCodeLanguages ends up holding the codes in the same order as listSSWLanguage.
            listSSWLanguage.ForEach(language => listCodeLanguages.Add(language.Code));
            LoadAndSetupStringSkipVariables();
            // The language whose code equals OSLanguage is used, otherwise the "en" entry. For
            // example, OSLanguage "fr" with no "fr" entry selects "en". If neither code is
            // present, currentSSWLanguage is null.
            currentSSWLanguage = listSSWLanguage.Find(language => language.Code == OSLanguage) ?? listSSWLanguage.Find(language => language.Code == "en");

            // Each scale goes through the same steps: load its JSON, build the list, pick the
            // current entry, then build the menu. The menu can only be made from a list that
            // already exists.
            LoadWrapperWindowScalesJson();
            SetupWrapperWindowScaleMakeList();
            GetLanguageAndSetCurrentSSWWindowScaleToWrapperConfigPresetChangeWindowScale(false);
            SetupWrapperWindowScaleMakeMenu(false);
            LoadWrapperFontScalesJson();
            SetupWrapperFontScaleMakeList();
            GetLanguageAndSetCurrentSSWFontScaleToWrapperConfigPresetChangeFontScale(false);
            SetupWrapperFontScaleMakeMenu();
            LoadWrapperToolTipScalesJson();
            SetupWrapperToolTipScaleMakeList();
            GetLanguageAndSetCurrentSSWToolTipScaleToWrapperConfigPresetChangeToolTipScale();
            SetupWrapperToolTipScaleMakeMenu();
            // The tooltip duration is set after the tooltip scale has been chosen.
            SetToolTipDuration();

            // All machine detection runs before CompareWindowsBuildsAndDecide, which comes last in
            // this group and uses the fields that the earlier calls fill.
            GetCpuArch();
            GetPowerShellVersionsInstalled();
            CheckIfWindowsTerminalInstalled();
            GetWinVerAndEditionId();
            GetSSVersionsFromOnlineGitHub();
            CompareWindowsBuildsAndDecide();

            // functionsJSONFilename comes from the config, which is why this step waits until
            // WrapperFilesExist has passed.
            LoadJson(functionsJSONFilename);
            LoadJsonBeforeAfter();
            ConvertJsonBeforeAfterToList();
            // The tabs are built after the before/after list has been converted.
            // ChangeToolTipsTagsUIForCurrentLanguage then runs over the tooltips those tabs
            // created.
            MakeTabsFromFunctionsJson();
            ChangeToolTipsTagsUIForCurrentLanguage();

            SetPathsForImportantFiles();
            AssignScriptTopDefaultToScriptTop();
            SetUpAutoSaveTimer();
            SetUpWrapperWindowSizeChangedFunction();
            DisableMenuItemsAndButtons();
            // The theme is applied once tabs and menus exist, using the default "light" unless
            // something has changed currentSelectedTheme.
            SetTheme(currentSelectedTheme);

            // Before any script is loaded, parentFolder is the folder above the program's.
            parentFolder = Path.GetDirectoryName(sswEXEfolderPath.TrimEnd('\\'));
            // The script path is joined with a literal backslash, so it needs parentFolder to have
            // no trailing backslash.
            LoadPs1File(parentFolder + @"\" + ps1Filename);

            // Scaling comes last, so it reaches the controls created by the tabs and by loading
            // the script.
            ScaleUI();
            FontScaleUI();
            ToolTipScaleUI();
        }
    }
}
