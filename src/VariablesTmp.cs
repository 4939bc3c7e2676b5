namespace IxraTro
{
	/// <summary>
	/// The address of the online release list (set from the wrapper config) and the versions read
	/// from it.
	/// </summary>
	public static class VariablesTmp
	{
		public static string urlSophiaScriptReleasesJson;
		public static dynamic arrayJSONSSReleasesFromGitHub;
		public static string SSWin10PS51VersionFromGitHub;
		public static string SSWin10PS7VersionFromGitHub;
		public static string SSWin10LTSC2019VersionFromGitHub;
		public static string SSWin10LTSC2021VersionFromGitHub;
		public static string SSWin11LTSC2024PS51VersionFromGitHub;
		public static string SSWin11LTSC2024PS7VersionFromGitHub;
		public static string SSWin11PS51VersionFromGitHub;
		public static string SSWin11PS7VersionFromGitHub;
		public static string SSWin11ARMPS51VersionFromGitHub;
		public static string SSWin11ARMPS7VersionFromGitHub;
		public static string SSWVersionFromGitHub;
	}
}
