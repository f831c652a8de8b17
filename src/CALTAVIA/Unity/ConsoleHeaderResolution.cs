/*
 * Shows NGUI's screen size with both sides truncated to integers, such as 1920x1080, in a
 * fixed-width label.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleHeaderResolution : ConsoleHeaderWidget
	{
		public override void OnGUI()
		{
			GUILayout.Label(string.Format("{0}x{1}", (int)NGUITools.screenSize.x, (int)NGUITools.screenSize.y), GUILayout.Width(bw));
		}

		public override string Name()
		{
			return "分辨率";
		}
	}
}
