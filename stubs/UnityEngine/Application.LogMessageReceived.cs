// Stand-in for the engine's log callback (UnityEngine.Application.logMessageReceived): every
// Debug.Log* message is handed to the subscribers after it is written to the console.
namespace UnityEngine
{
	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	public static partial class Application
	{
		public static event LogCallback logMessageReceived;

		internal static void RaiseLogMessage(string condition, LogType type)
		{
			var handler = logMessageReceived;
			if (handler != null)
				handler(condition, type == LogType.Log || type == LogType.Warning ? string.Empty : System.Environment.StackTrace, type);
		}
	}
}
