// Stands in for DebugUtility.Debug, the game's logging wrapper plugin: it hands each message on
// to UnityEngine.Debug.
namespace DebugUtility
{
	public static class Debug
	{
		public static void Log(object message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void LogError(object message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
