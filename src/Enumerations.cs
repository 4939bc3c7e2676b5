/*
 * A static class in the IxraTro namespace that declares no members.
 */
namespace IxraTro
{
	public static class Enumerations
	{
	}
}
