/*
 * Exposes a Unity GUI view class to Lua scripts through LuaInterface. Register binds five
 * Lua-callable methods and one read-only field under a dotted library name, with the Unity GUIView
 * type as the base. Each callback reads its arguments from the Lua stack starting at index 1,
 * casts the target, calls into it and returns how many values it pushed. Scripts cannot construct
 * instances and only work on existing ones.
 */
using LuaInterface;

public class FF_Game_GUIHeroTroopWearablesGradingWrap
{
	private static System.Type classType = typeof(CALTAVIA.Game.GUIHeroTroopWearablesGrading);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[5]
		{
			new LuaMethod("Setup", Setup),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateFF_Game_GUIHeroTroopWearablesGrading),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		LuaField[] array2 = new LuaField[1]
		{
			new LuaField("LabelScore", get_LabelScore, null)
		};
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIHeroTroopWearablesGrading", typeof(CALTAVIA.Game.GUIHeroTroopWearablesGrading), array, array2, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIHeroTroopWearablesGrading(System.IntPtr L)
	{
		// New always raises a Lua error, so the component cannot be created from script.
		LuaDLL.luaL_error(L, "FF.Game.GUIHeroTroopWearablesGrading class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LabelScore(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIHeroTroopWearablesGrading gUIHeroTroopWearablesGrading = (CALTAVIA.Game.GUIHeroTroopWearablesGrading)luaObject;
		// Comparing as UnityEngine.Object uses Unity's equality, so a destroyed component also
		// counts as null here.
		if ((UnityEngine.Object)gUIHeroTroopWearablesGrading == (UnityEngine.Object)null)
		{
			LuaScriptMgr.NilTargetError(L, "LabelScore");
		}
		LuaScriptMgr.Push(L, (UnityEngine.Object)gUIHeroTroopWearablesGrading.LabelScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Setup(System.IntPtr L)
	{
		// Stack slots are the view, a data provider, a number and a boolean.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.GUIHeroTroopWearablesGrading uObj = (CALTAVIA.Game.GUIHeroTroopWearablesGrading)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopWearablesGrading");
		CALTAVIA.TroopDataProvider dataProvider = (CALTAVIA.TroopDataProvider)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.TroopDataProvider));
		// The cast truncates toward zero: 2.7 becomes 2 and -1.5 becomes -1.
		int idxToShow = (int)LuaScriptMgr.GetNumber(L, 3);
		bool bForceNonAnimation = LuaScriptMgr.GetBoolean(L, 4);
		uObj.Setup(dataProvider, idxToShow, bForceNonAnimation);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIHeroTroopWearablesGrading gUIHeroTroopWearablesGrading = (CALTAVIA.Game.GUIHeroTroopWearablesGrading)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIHeroTroopWearablesGrading");
		gUIHeroTroopWearablesGrading.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Arguments that are not Unity objects become null through `as`, so two such values
		// compare equal.
		bool b = obj == obj2;
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
