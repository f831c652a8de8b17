/*
 * Shows the client version, the remote client version in parentheses, the revision and the
 * internal resource version in one label twice the usual width.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleHeaderVersion : ConsoleHeaderWidget
	{
		public override void OnGUI()
		{
			GUILayout.Label(string.Format("ver:{0}({3})/{1}, res:{2}", PlatformInfo.clientVersion, Version.revision,
				Singleton<AppResourceVersion>.Instance.resVersionInternal, PlatformInfo.remoteClientVersion),
				GUILayout.Width(2 * bw));
		}

		public override string Name()
		{
			return "版本号";
		}
	}
}
