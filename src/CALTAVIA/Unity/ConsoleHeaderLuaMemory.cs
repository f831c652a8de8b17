/*
 * Shows the Lua heap size in megabytes, so 5120 KB reads as Lua 5.00M, and draws nothing until the
 * LuaMan bean exists.
 */
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleHeaderLuaMemory  : ConsoleHeaderWidget
	{
		public override void OnGUI()
		{
			if(Bean<LuaMan>.Instance!=null)
				GUILayout.Label(string.Format("Lua {0:F2}M",Bean<LuaMan>.Instance.GetHeapSizeKb() / 1024f));
		}

		public override string Name()
		{
			return "Lua内存";
		}
	}
}
