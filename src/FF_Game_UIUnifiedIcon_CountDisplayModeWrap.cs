/// <summary>
/// Exposes the CountDisplayMode enum to Lua. Register installs the enums table under a dotted
/// library name. Each getter in that table pushes one boxed enum member onto the Lua stack and
/// reports one result. IntToEnum turns a Lua number into the enum.
/// </summary>
public class FF_Game_UIUnifiedIcon_CountDisplayModeWrap
{
	public static void Register(System.IntPtr L)
	{
		// Ties the enums table to this dotted name and to the CountDisplayMode type, so Lua
		// reaches every member through that path.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIUnifiedIcon.CountDisplayMode", typeof(CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode), enums);
	}
	
	/// <summary>
	/// Marks the method as a Lua C function callback. Ahead-of-time compiled platforms need this
	/// for static methods that native Lua code calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetRank(System.IntPtr L)
	{
		// The cast to System.Enum boxes the value so the Enum overload of Push is chosen. The
		// returned 1 tells Lua how many values were pushed.
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.Rank);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLevel(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.Level);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetNormal(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.Normal);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetxCount(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.xCount);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFraction(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.Fraction);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCostCount(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.CostCount);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPercentage(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.Percentage);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetRomanNumber(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.RomanNumber);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCostDetailCount(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, (System.Enum)CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode.CostDetailCount);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// Reads the first Lua argument as a double. The int cast truncates toward zero, so 2.7
		// becomes 2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// C# enum casts do no range check, so an integer with no named member still yields a
		// CountDisplayMode value.
		CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode o = (CALTAVIA.Game.UIUnifiedIcon.CountDisplayMode)arg0;
		LuaScriptMgr.Push(L, (System.Enum)o);
		return 1;
	}
	
	/// <summary>
	/// Each entry maps a Lua key to its callback. The keys match the enum member names, plus the
	/// IntToEnum helper.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Rank", GetRank),
		new LuaMethod("Level", GetLevel),
		new LuaMethod("Normal", GetNormal),
		new LuaMethod("xCount", GetxCount),
		new LuaMethod("Fraction", GetFraction),
		new LuaMethod("CostCount", GetCostCount),
		new LuaMethod("Percentage", GetPercentage),
		new LuaMethod("RomanNumber", GetRomanNumber),
		new LuaMethod("CostDetailCount", GetCostDetailCount),
		new LuaMethod("IntToEnum", IntToEnum),
	};
}
