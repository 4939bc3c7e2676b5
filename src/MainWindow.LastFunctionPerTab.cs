/*
 * Records, for each of thirteen tab regions, the Function value of the last entry in arrayJSON
 * whose Region matches that tab's region string, and stores it in a per-tab field. The per-tab
 * values are then gathered, in a fixed order, into a new list that is assigned to lstLastFunction.
 * arrayJSON and the region-name fields must be set before FindLastFunctionPerTab runs, since it
 * only reads them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using System.Runtime;

namespace IxraTro
{
    public partial class MainWindow
        : System.Windows.Window,
            System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Each region gets its own full pass over arrayJSON. The passes are independent of one
        /// another, so their order does not change any field's result.
        /// </summary>
        private void FindLastFunctionPerTab()

        {
            // Every match overwrites the field, so the last matching entry wins. With entries
            // (sInitialActions, A), (sSystem, B), (sInitialActions, C), the field ends as C. If no
            // entry matches, the field keeps whatever value it held before this call.
            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sInitialActions)
                    sInitialActionsLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sSystemProtection)
                    sSystemProtectionLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sPrivacyTelemetry)
                    sPrivacyLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sUIPersonalization)
                    sPersonalizationLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sOneDrive)
                    sOneDriveLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sSystem)
                    sSystemLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sWSL)
                    sWSLLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sUWPApps)
                    sUWPAppsLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sGaming)
                    sGamingLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sScheduledTasks)
                    sScheduledTasksLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sMicrosoftDefenderSecurity)
                    sDefenderSecurityLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sContextMenu)
                    sContextMenuLastFunction = action.Function.ToString();

            foreach (var action in arrayJSON)
                if (action.Region.ToString() == sUpdatePolicies)
                    sUpdatePoliciesLastFunction = action.Function.ToString();

            // Each field's position in this list follows the order of the passes above, from the
            // sInitialActions result at index 0 to the sUpdatePolicies result at index 12.
            var lastFunctions = new List<string>();

            lastFunctions.Add(sInitialActionsLastFunction);
            lastFunctions.Add(sSystemProtectionLastFunction);
            lastFunctions.Add(sPrivacyLastFunction);
            lastFunctions.Add(sPersonalizationLastFunction);
            lastFunctions.Add(sOneDriveLastFunction);
            lastFunctions.Add(sSystemLastFunction);
            lastFunctions.Add(sWSLLastFunction);
            lastFunctions.Add(sUWPAppsLastFunction);
            lastFunctions.Add(sGamingLastFunction);
            lastFunctions.Add(sScheduledTasksLastFunction);
            lastFunctions.Add(sDefenderSecurityLastFunction);
            lastFunctions.Add(sContextMenuLastFunction);
            lastFunctions.Add(sUpdatePoliciesLastFunction);

            // Each call assigns a newly built list instead of adding to the old one, so repeated
            // calls never accumulate entries.
            lstLastFunction = lastFunctions;
        }
    }
}
