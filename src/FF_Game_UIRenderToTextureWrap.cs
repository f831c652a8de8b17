/*
 * Exposes the UIRenderToTexture component to Lua under the name "FF.Game.UIRenderToTexture".
 * Register builds a method table and a field table of callbacks and passes them to
 * LuaScriptMgr.RegisterLib, with MonoBehaviour as the base type. Each callback reads its arguments
 * from the Lua stack, calls the component, pushes any result and returns how many values it
 * pushed. The Settings fields push fixed strings. Texture and AllowAutoRelease read from or write
 * to the instance they are accessed on.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_Game_UIRenderToTextureWrap
{
	public static void Register(IntPtr L)
	{
		// These names are the keys Lua scripts call; the "__eq" entry makes Lua's == operator on
		// these objects go through Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Set3dObject", Set3dObject),
			new LuaMethod("Set3dObjects", Set3dObjects),
			new LuaMethod("Get3dRoot", Get3dRoot),
			new LuaMethod("SetTextureCameraFOV", SetTextureCameraFOV),
			new LuaMethod("New", _CreateFF_Game_UIRenderToTexture),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null setter makes a field read-only from Lua; AllowAutoRelease is the only field here
		// with a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("SettingsHeroPortrait", get_SettingsHeroPortrait, null),
			new LuaField("SettingsHeroIcon", get_SettingsHeroIcon, null),
			new LuaField("SettingsCrystal", get_SettingsCrystal, null),
			new LuaField("SettingsHeroGroup", get_SettingsHeroGroup, null),
			new LuaField("SettingsEidolon", get_SettingsEidolon, null),
			new LuaField("SettingsFortuneCat", get_SettingsFortuneCat, null),
			new LuaField("SettingsDice", get_SettingsDice, null),
			new LuaField("BundleName", get_BundleName, null),
			new LuaField("Texture", get_Texture, null),
			new LuaField("AllowAutoRelease", get_AllowAutoRelease, set_AllowAutoRelease),
		};

		// The Lua-visible name uses the FF prefix, while the bound C# type lives in the CALTAVIA
		// namespace.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIRenderToTexture", typeof(CALTAVIA.Game.UIRenderToTexture), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_UIRenderToTexture(IntPtr L)
	{
		// Calling New from Lua raises this Lua error, so Lua scripts cannot create instances
		// through this table.
		LuaDLL.luaL_error(L, "FF.Game.UIRenderToTexture class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType at the bottom of the class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingsHeroPortrait(IntPtr L)
	{
		// The Settings getters ignore the stack and push fixed strings rather than reading
		// anything from the component.
		LuaScriptMgr.Push(L, "hero_portrait");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingsHeroIcon(IntPtr L)
	{
		LuaScriptMgr.Push(L, "hero_icon");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingsCrystal(IntPtr L)
	{
		LuaScriptMgr.Push(L, "crystal");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingsHeroGroup(IntPtr L)
	{
		LuaScriptMgr.Push(L, "hero_group");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingsEidolon(IntPtr L)
	{
		LuaScriptMgr.Push(L, "eidolon");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingsFortuneCat(IntPtr L)
	{
		LuaScriptMgr.Push(L, "ui_fortune_cat");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingsDice(IntPtr L)
	{
		LuaScriptMgr.Push(L, "dice");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BundleName(IntPtr L)
	{
		// BundleName is read from the type itself, so no instance is needed on the stack.
		LuaScriptMgr.Push(L, CALTAVIA.Game.UIRenderToTexture.BundleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Texture(IntPtr L)
	{
		// For a field read, stack index 1 holds the object the field was accessed on.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIRenderToTexture obj = (CALTAVIA.Game.UIRenderToTexture)o;
		// A nil target is reported through NilTargetError with the field name, so the Lua error
		// says which field was accessed.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Texture");

		LuaScriptMgr.Push(L, obj.Texture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllowAutoRelease(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIRenderToTexture obj = (CALTAVIA.Game.UIRenderToTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllowAutoRelease");

		LuaScriptMgr.Push(L, obj.AllowAutoRelease);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllowAutoRelease(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIRenderToTexture obj = (CALTAVIA.Game.UIRenderToTexture)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllowAutoRelease");

		// On a field assignment the stack holds the object at 1, the field name at 2 and the new
		// value at 3, which is why the value is read from index 3.
		obj.AllowAutoRelease = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set3dObject(IntPtr L)
	{
		// The count includes self, so Lua calls this with colon syntax and three arguments, for
		// example obj:Set3dObject(go, name, flag).
		LuaScriptMgr.CheckArgsCount(L, 4);
		// Index 1 is checked against the Lua type name before the cast, so a wrong self is
		// reported by name.
		CALTAVIA.Game.UIRenderToTexture obj = (CALTAVIA.Game.UIRenderToTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIRenderToTexture");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.Set3dObject(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Set3dObjects(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIRenderToTexture obj = (CALTAVIA.Game.UIRenderToTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIRenderToTexture");
		// The Lua value at index 2 is converted into a GameObject array before the call.
		UnityEngine.GameObject[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.Set3dObjects(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get3dRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.UIRenderToTexture obj = (CALTAVIA.Game.UIRenderToTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIRenderToTexture");
		UnityEngine.GameObject o = obj.Get3dRoot();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextureCameraFOV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIRenderToTexture obj = (CALTAVIA.Game.UIRenderToTexture)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIRenderToTexture");
		// Lua numbers arrive as double and are narrowed to float here.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetTextureCameraFOV(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Values that are not UnityEngine.Object become null through the as cast, and the
		// comparison uses UnityEngine.Object's == operator.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	private static Type classType = typeof(CALTAVIA.Game.UIRenderToTexture);
}
