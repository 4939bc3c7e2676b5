/*
 * Holds a name and a string value, with an untyped object payload carried along.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxraTro
{
	internal class wstring
	{
		public string NameOfVariable { get; set; }
		public string Value { get; set; }
		public object Data { get; set; }

		public wstring() { }
		public wstring(string nameofvariable, string value, object data)
		{
			this.NameOfVariable = nameofvariable;
			this.Value = value;
			this.Data = data;
		}
	}
}
