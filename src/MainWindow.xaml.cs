using System.Windows;
using System.Windows.Controls;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// These fields are internal, so any type in this assembly can reach these elements, not
        /// only MainWindow.
        /// </summary>
        internal Viewbox vbMainWindow;
        internal Grid gMainWindow;
        internal MenuItem menuImportExportPreset;
        internal MenuItem menuImportPreset;
        internal MenuItem menuExportPreset;
        internal MenuItem menuAutosave;
        internal MenuItem menuPresets;
        internal MenuItem menuPresetSophia;
        internal MenuItem menuPresetWindowsDefault;
        internal MenuItem menuOpposite;
        internal MenuItem menuOppositeTab;
        internal MenuItem menuOppositeEverything;
        internal MenuItem menuClear;
        internal MenuItem menuClearTab;
        internal MenuItem menuClearEverything;
        internal MenuItem menuTheme;
        internal MenuItem menuThemeDark;
        internal MenuItem menuThemeLight;
        internal MenuItem menuLanguage;
        internal MenuItem menuAccessibility;
        internal MenuItem menuWindowScale;
        internal MenuItem menuToolTips;
        internal MenuItem menuFontScale;
        internal MenuItem menuAbout;
        internal ScrollViewer SVMainControl;
        internal TabControl SSWTabControl;
        internal TabItem tabConsoleOutput;
        internal Image iConsoleOutput;
        internal TextBlock tabTBConsoleOutput;
        internal Grid gridConsole;
        internal ScrollViewer scrollViewerTBOutput;
        internal TextBox tboxOutput;
        internal Button btnRefreshConsoleOutputPowerShell;
        internal Button btnRunPowerShell;
        internal TabItem tabSearch;
        internal Image iSearch;
        internal TextBlock tabTBSearch;
        internal DockPanel searchDockPanel;
        internal TextBox tboxSearchSearch;
        internal Button btnSearchSearch;
        internal TextBlock tblockSearchInfoSearch;
        internal TextBlock tblockSearchFoundSearch;
        internal Button btnClearSearch;
        /// <summary>
        /// From here on, each tweak tab has the same four members: the TabItem, an Image, a
        /// TextBlock and a StackPanel. The console and search tabs above break this pattern with
        /// their own controls.
        /// </summary>
        internal TabItem tabInitialActions;
        internal Image iInitialActions;
        internal TextBlock tabTBInitialActions;
        internal StackPanel spInitialActions;
        internal TabItem tabSystemProtection;
        internal Image iSystemProtection;
        internal TextBlock tabTBSystemProtection;
        internal StackPanel spSystemProtection;
        internal TabItem tabPrivacyTelemetry;
        internal Image iPrivacyTelemetry;
        internal TextBlock tabTBPrivacyTelemetry;
        internal StackPanel spPrivacyTelemetry;
        /// <summary>
        /// Names in this group do not share one suffix (tabUIPersonalization, iPersonalization,
        /// spUiPersonalization), so one member's name cannot be built from another's.
        /// </summary>
        internal TabItem tabUIPersonalization;
        internal Image iPersonalization;
        internal TextBlock tabTBUIPersonalization;
        internal StackPanel spUiPersonalization;
        internal TabItem tabOneDrive;
        internal Image iOneDrive;
        internal TextBlock tabTBOneDrive;
        internal StackPanel spOneDrive;
        internal TabItem tabSystem;
        internal Image iSystem;
        internal TextBlock tabTBSystem;
        internal StackPanel spSystem;
        internal TabItem tabWSL;
        internal Image iWSL;
        internal TextBlock tabTBWSL;
        internal StackPanel spWSL;
        /// <summary>
        /// The StackPanel here is spUWPApps, not spUWP, so it cannot be derived from the tab's
        /// suffix either.
        /// </summary>
        internal TabItem tabUWP;
        internal Image iUWP;
        internal TextBlock tabTBUWP;
        internal StackPanel spUWPApps;
        internal TabItem tabGaming;
        internal Image iGaming;
        internal TextBlock tabTBGaming;
        internal StackPanel spGaming;
        internal TabItem tabScheduledTasks;
        internal Image iScheduledTasks;
        internal TextBlock tabTBScheduledTasks;
        internal StackPanel spScheduledTasks;
        internal TabItem tabDefenderSecurity;
        internal Image iDefenderSecurity;
        internal TextBlock tabTBDefenderSecurity;
        internal StackPanel spDefenderSecurity;
        internal TabItem tabContextMenu;
        internal Image iContextMenu;
        internal TextBlock tabTBContextMenu;
        internal StackPanel spContextMenu;
        internal TabItem tabUpdatePolicies;
        internal Image iUpdatePolicies;
        internal TextBlock tabTBUpdatePolicies;
        internal StackPanel spUpdatePolicies;
        internal TextBlock tblckStatusBarMessage;
    }
}
