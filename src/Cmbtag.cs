/*
 * An empty class whose parameterless constructor sets no state.
 */
namespace IxraTro
{
	public class Cmbtag
	{
		public Cmbtag() { }
	}
}
