/*
 * Selects the current window, font and tooltip scale entries by finding the list entry whose
 * header contains the matching preset's text, and loads three JSON files into untyped fields.
 * Window scale matching also needs the entry's language code to match OSLanguage, with a second
 * pass under "en" when that language is not in listCodeLanguages. On a missing file or malformed
 * JSON, each loader shows a message box and leaves its field unassigned.
 */
using ModernWpf;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MessageBox = ModernWpf.MessageBox;

namespace IxraTro
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		public void GetLanguageAndSetCurrentSSWWindowScaleToWrapperConfigPresetChangeWindowScale(bool getLanguageTF = true)
		{
			if (getLanguageTF)
			{
				GetLanguageTwoCharacterOfCurrentOperatingSystem();
			}

			// The loop never breaks, so if several entries match, the last one wins; if none
			// match, currentSSWWindowScale keeps its earlier value. Matching is a substring test,
			// so a preset whose text is "1" would also match a header containing "125".
			foreach(SSWWindowScale windowScale in listSSWWindowScale)
			{
				if(windowScale.Code == OSLanguage & windowScale.Header.Contains(windowScalePreset.ToString()))
				{
					currentSSWWindowScale = windowScale;
				}
			}

			// The fallback runs after the first pass and overwrites OSLanguage with "en" for later
			// callers too, then repeats the same search.
			if(!listCodeLanguages.Contains(OSLanguage))
			{
				OSLanguage = "en";
				foreach(SSWWindowScale windowScale in listSSWWindowScale)
				{
					if(windowScale.Code == OSLanguage & windowScale.Header.Contains(windowScalePreset.ToString()))
					{
						currentSSWWindowScale = windowScale;
					}
				}
			}
		}

		public void GetLanguageAndSetCurrentSSWFontScaleToWrapperConfigPresetChangeFontScale(bool getLanguageTF = true)
		{
			if (getLanguageTF)
			{
				GetLanguageTwoCharacterOfCurrentOperatingSystem();
			}

			// Unlike window scales, font scales are matched by header alone; getLanguageTF only
			// refreshes OSLanguage here.
			foreach (SSWFontScale fontScale in listSSWFontScale)
			{
				if (fontScale.Header.Contains(fontScalePreset.ToString()))
				{
					currentSSWFontScale = fontScale;
				}
			}
		}

		public void GetLanguageAndSetCurrentSSWToolTipScaleToWrapperConfigPresetChangeToolTipScale()
		{
			foreach(SSWToolTipScale toolTipScale in listSSWToolTipScale)
			{
				if(toolTipScale.Header.Contains(toolTipScalePreset.ToString()))
				{
					currentSSWToolTipScale = toolTipScale;
				}
			}
		}

		public void RevertBackToPreviousToolTipScale()
		{
			foreach(MenuItem miTS in listMenuItemTS)
			{
				// Each menu item whose header contains the current tooltip header restores its
				// DataContext as the current scale and reapplies the UI, so several matches
				// reapply it more than once.
				sToolTipScaleSelected = currentSSWToolTipScale.Header;
				if(miTS.Header.ToString().Contains(sToolTipScaleSelected))
				{
					currentSSWToolTipScale = (SSWToolTipScale)miTS.DataContext;
					ToolTipScaleUI();
				}
			}
		}

		private void LoadWrapperWindowScalesJson()
		{
			if (CheckFileExists(wrapperWindowScalesJSONFilename))
			{
				using (StreamReader r = new StreamReader(wrapperWindowScalesJSONFilename))
				{
					string json = r.ReadToEnd();

					try
					{
						// Without a target type, Json.NET returns an untyped token object; only
						// JsonReaderException is caught here.
						arrayJSONWWS = JsonConvert.DeserializeObject(json);
					}
					catch (JsonReaderException ex)
					{
						MessageBox.Show("ERROR! in JSON file: " + wrapperWindowScalesJSONFilename + ": " + ex.Message);
					}
				}
			}
			else
			{
				MessageBox.Show(wrapperWindowScalesJSONFilename + " " + messageBoxDoesNotExist);
			}
		}

		private void LoadWrapperToolTipScalesJson()
		{
			if (CheckFileExists(wrapperToolTipScalesJSONFilename))
			{
				using (StreamReader r = new StreamReader(wrapperToolTipScalesJSONFilename))
				{
					string json = r.ReadToEnd();

					try
					{
						arrayJSONWTS = JsonConvert.DeserializeObject(json);
					}
					catch (JsonReaderException ex)
					{
						MessageBox.Show("ERROR! in JSON file: " + wrapperToolTipScalesJSONFilename + ": " + ex.Message);
					}
				}
			}
			else
			{
				MessageBox.Show(wrapperToolTipScalesJSONFilename + " " + messageBoxDoesNotExist);
			}
		}

		private void LoadWrapperFontScalesJson()
		{
			if (CheckFileExists(wrapperFontScalesJSONFilename))
			{
				using (StreamReader r = new StreamReader(wrapperFontScalesJSONFilename))
				{
					string json = r.ReadToEnd();

					try
					{
						arrayJSONWFS = JsonConvert.DeserializeObject(json);
					}
					catch (JsonReaderException ex)
					{
						MessageBox.Show("ERROR! in JSON file: " + wrapperFontScalesJSONFilename + ": " + ex.Message);
					}
				}
			}
			else
			{
				MessageBox.Show(wrapperFontScalesJSONFilename + " " + messageBoxDoesNotExist);
			}
		}
	}
}
