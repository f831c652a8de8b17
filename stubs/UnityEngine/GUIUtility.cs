// Stands in for the Unity engine: GUIUtility, the immediate-mode GUI helpers. The headless player
// has no system clipboard, so the copy buffer is kept in memory for the process.
namespace UnityEngine
{
	public static partial class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = string.Empty;
	}
}
