// Stand-in for the uLua runtime's Debugger: its log lines go to the engine's console.
using System;

namespace LuaInterface
{
	public static class Debugger
	{
		public static void LogError(string format, params object[] args)
		{
			UnityEngine.Debug.LogError(string.Format(format, args));
		}
	}
}
