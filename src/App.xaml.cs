using System.Windows;

namespace IxraTro
{
	public partial class App : Application
	{
	}
}
