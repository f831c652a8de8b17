/*
 * Header widget that feeds each frame to an Fps counter and shows its last whole-second frame
 * count, such as fps60.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleHeaderFps :ConsoleHeaderWidget
	{
		private readonly Fps fps = new Fps();

		public override void OnGUI()
		{
			GUILayout.Label(string.Format("fps{0}", fps.CurFps), GUILayout.Width(bw));
		}

		public override void OnFrame()
		{
			fps.OnFrame();
		}

		public override string Name()
		{
			return "fps";
		}
	}
}
