// Stand-in for DigitalOpus MeshBaker (namespace DigitalOpus.MB.Core). The game only names the
// namespace in a `using` line and calls nothing from it, so this empty class just makes the
// namespace exist.
namespace DigitalOpus.MB.Core
{
	public static class MBCore
	{
	}
}
