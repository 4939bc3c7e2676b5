/*
 * Downloads a JSON release list from a shared URL, parses it, and copies each edition's version
 * string into shared fields for other code to read. Network failures are ignored, so those fields
 * keep whatever values they already had; other errors show a message box.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using static IxraTro.Enumerations;
using static IxraTro.VariablesTmp;

namespace IxraTro
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		private void GetSSVersionsFromOnlineGitHub()
		{
			WebRequest tmpFileWebRequest = WebRequest.Create(urlSophiaScriptReleasesJson);
			try
			{
				using WebResponse myFileWebResponse = tmpFileWebRequest.GetResponse();
				using Stream GitHubStream = myFileWebResponse.GetResponseStream();

				using StreamReader TmpReader = new StreamReader(GitHubStream);
				string tmp_string_read = TmpReader.ReadToEnd();
				// The result is read through late-bound property names, so each key below is
				// looked up only at runtime.
				arrayJSONSSReleasesFromGitHub = JsonConvert.DeserializeObject(tmp_string_read);

				// The PowerShell 5.1 and 7 fields share one JSON key per edition.
				SSWin10PS51VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_10.ToString();
				SSWin10PS7VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_10.ToString();
				SSWin10LTSC2019VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_10_LTSC_2019.ToString();
				SSWin10LTSC2021VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_10_LTSC_2021.ToString();
				SSWin11LTSC2024PS51VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_11_LTSC_2024.ToString();
				SSWin11LTSC2024PS7VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_11_LTSC_2024.ToString();
				// One Windows 11 key fills four fields, the ARM ones included.
				SSWin11PS51VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_11.ToString();
				SSWin11PS7VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_11.ToString();
				SSWin11ARMPS51VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_11.ToString();
				SSWin11ARMPS7VersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Windows_11.ToString();

				SSWVersionFromGitHub = arrayJSONSSReleasesFromGitHub.Sophia_Script_Wrapper.ToString();
			}
			catch (WebException)
			{
			}
			catch (Exception ex)
			{
				// Reached on malformed JSON or an absent key, since calling ToString on a missing
				// member throws; fields assigned before the failure keep their new values.
				ModernWpf.MessageBox.Show("ERROR! in JSON file on: " + urlSophiaScriptReleasesJson + ": " + ex.Message);
			}
		}
	}
}
