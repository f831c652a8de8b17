/*
 * Shows the Mono heap's used size in megabytes, but draws nothing until the LuaMan bean exists.
 */
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleHeaderHeapMemory : ConsoleHeaderWidget
	{
		public override void OnGUI()
		{
			if(Bean<LuaMan>.Instance!=null)
				GUILayout.Label(string.Format("C# {0:F2}M",Profiler.GetMonoUsedSize()/1024/1024));
		}

		public override string Name()
		{
			return "C#内存";
		}
	}
}
