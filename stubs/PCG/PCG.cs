// Stands in for the PCG library namespace. The game only imports it (MSRVSWeb: `using PCG;`) and
// calls nothing in it; a namespace is only visible to another assembly through a type, so this
// file holds one empty marker type and nothing else.
namespace PCG
{
	public static class PCGNamespace
	{
	}
}
