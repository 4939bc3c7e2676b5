/*
 * Rebuilds the window-scale menu from the JSON in arrayJSONWWS, using only the language whose name
 * matches OSLanguage. Each scale under that language becomes a MenuItem whose header depends on
 * whether the scale is below, at or above 100. The item is bound to an SSWWindowScale built from
 * the scale's entries, and clicking it runs that object's WindowScaleFunction. Each item is added
 * both to menuWindowScale and to listMenuItemWS.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxraTro
{
    public partial class MainWindow : Window
    {
        public void OnGoingWrapperWindowScale()
        {
            // Clearing the menu and replacing the list first makes each call rebuild the menu from
            // scratch instead of appending to earlier items.
            menuWindowScale.Items.Clear();
            listMenuItemWS = new System.Collections.Generic.List<MenuItem>();
            foreach (dynamic languageGroup in arrayJSONWWS)
            {
                try
                {
                    foreach (dynamic language in languageGroup)
                    {
                        try
                        {
                            // Both names are trimmed before comparing, so surrounding whitespace
                            // in the JSON or in OSLanguage does not prevent a match.
                            if (language.Name.ToString().Trim() == OSLanguage.Trim())
                            {
                                foreach (dynamic scaleGroup in language)
                                {
                                    foreach (dynamic scale in scaleGroup)
                                    {
                                        MenuItem menuItem = new MenuItem();
                                        string scalePer = "";
                                        // The scale name must parse as an integer: "80" gives
                                        // sScaleDown + " 80%", "100" gives sScale + " 100%", and
                                        // "125" gives sScaleUp + " 125%". A non-numeric name
                                        // throws, and the per-language catch below silently drops
                                        // the remaining scales of that language.
                                        if (int.Parse(scale.Name) < 100)
                                        {
                                            scalePer += sScaleDown + " " + scale.Name + "%";
                                        }
                                        else if (int.Parse(scale.Name) == 100)
                                        {
                                            scalePer += sScale + " " + scale.Name + "%";
                                        }
                                        else
                                        {
                                            scalePer += sScaleUp + " " + scale.Name + "%";
                                        }
                                        menuItem.Header = scalePer;
                                        // This default instance is what stays bound to the item if
                                        // building from an entry fails.
                                        SSWWindowScale windowScale = new SSWWindowScale();
                                        foreach (dynamic scaleEntry in scale)
                                        {
                                            try
                                            {
                                                string scaleName = "";
                                                string heightAdjust = "";
                                                string languageName = language.Name.ToString().Trim();
                                                if (scale.Name != null)
                                                {
                                                    scaleName = scale.Name;
                                                }
                                                // A missing scale name or height adjustment is
                                                // passed to the constructor as an empty string
                                                // rather than null.
                                                if (scaleEntry.HeightAdjustInPixels != null)
                                                {
                                                    heightAdjust = scaleEntry.HeightAdjustInPixels;
                                                }
                                                windowScale = new SSWWindowScale(languageName, scaleName, heightAdjust);
                                            }
                                            catch (Exception ex)
                                            {
                                                // The error is shown, but the loop carries on, so
                                                // the item is still bound and added.
                                                ModernWpf.MessageBox.Show("Error: " + scaleGroup.ToString() + " : " + ex.Message.ToString());
                                            }

                                            menuItem.DataContext = windowScale;
                                            // The handler belongs to the SSWWindowScale chosen for
                                            // this entry, so a click acts on that instance's data.
                                            menuItem.Click += new RoutedEventHandler(windowScale.WindowScaleFunction);
                                            menuWindowScale.Items.Add(menuItem);
                                            listMenuItemWS.Add(menuItem);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
