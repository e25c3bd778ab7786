// Stand-in for the Registry library: declared in the program and never called.
namespace Registry
{
	public class Registry { }
}
