// Stand-in for the message box of the ModernWpf library, which the package registry does not serve: only the member IxraTro calls.
namespace ModernWpf
{
	public static class MessageBox
	{
		/// <summary>
		/// Shows the text in a plain WPF message box.
		/// </summary>
		public static System.Windows.MessageBoxResult Show(string messageBoxText)
		{
			return System.Windows.MessageBox.Show(messageBoxText);
		}
	}
}
