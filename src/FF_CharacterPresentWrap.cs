/*
 * Exposes CharacterPresent to Lua as FF.CharacterPresent, registered with
 * Metadata.DisplayInfoTemplate as its base type. Register binds three instance methods, a
 * zero-argument constructor and a type lookup, plus nine fields. Only characterViewID among those
 * fields has a setter. Field accessors take the target object from stack index 1 and report a nil
 * target by field name through NilTargetError. The methods instead call CheckArgsCount for self
 * plus one argument and fetch self with GetNetObjectSelf. Each callback returns the count of
 * values it left on the stack.
 */
using System;
using LuaInterface;
using CALTAVIA;

public class FF_CharacterPresentWrap
{
	public static void Register(IntPtr L)
	{
        LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetHairColor", GetHairColor),
			new LuaMethod("GetMainAssetBundle", GetMainAssetBundle),
			new LuaMethod("GetChildAssetBundle", GetChildAssetBundle),
			new LuaMethod("New", _CreateFF_CharacterPresent),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries with null as the setter get no setter bound, so only characterViewID can be
		// assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("characterViewID", get_characterViewID, set_characterViewID),
			new LuaField("CharacterView", get_CharacterView, null),
			new LuaField("ViewID", get_ViewID, null),
			new LuaField("MainModel", get_MainModel, null),
			new LuaField("ActionGroup", get_ActionGroup, null),
			new LuaField("MainIcon", get_MainIcon, null),
			new LuaField("FaceIcon", get_FaceIcon, null),
			new LuaField("HairIcon", get_HairIcon, null),
			new LuaField("MainBodyScaleInUi", get_MainBodyScaleInUi, null),
		};

        LuaScriptMgr.RegisterLib(L, "FF.CharacterPresent", typeof(CharacterPresent), regs, fields, typeof(Metadata.DisplayInfoTemplate));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_CharacterPresent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an object. For example, FF.CharacterPresent.New()
		// returns a fresh CharacterPresent, while New(1) has a count of 1 and falls through to the
		// error below.
		if (count == 0)
		{
			CharacterPresent obj = new CharacterPresent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.CharacterPresent.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_characterViewID(IntPtr L)
	{
		// Index 1 holds the object the field is read on. A nil there casts to null and triggers
		// the nil-target error with the field's name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "characterViewID");
		}

		LuaScriptMgr.Push(L, obj.characterViewID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CharacterView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CharacterView");
		}

		LuaScriptMgr.PushObject(L, obj.CharacterView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ViewID(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
            LuaScriptMgr.NilTargetError(L, "ViewID");
		}

		LuaScriptMgr.Push(L, obj.ViewID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainModel(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
            LuaScriptMgr.NilTargetError(L, "MainModel");
		}

		LuaScriptMgr.PushObject(L, obj.MainModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActionGroup(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "ActionGroup");
		}

		LuaScriptMgr.PushObject(L, obj.ActionGroup);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "MainIcon");
		}

		LuaScriptMgr.Push(L, obj.MainIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FaceIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "FaceIcon");
		}

		LuaScriptMgr.Push(L, obj.FaceIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HairIcon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "HairIcon");
		}

		LuaScriptMgr.Push(L, obj.HairIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainBodyScaleInUi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "MainBodyScaleInUi");
		}

		LuaScriptMgr.Push(L, obj.MainBodyScaleInUi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_characterViewID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterPresent obj = (CharacterPresent)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "characterViewID");
		}

		// The new value is read from index 3, after the target at 1 and the field name at 2. It
		// arrives as a double, and the cast truncates toward zero, so 3.9 stores 3 and -2.5 stores
		// -2.
		obj.characterViewID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHairColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterPresent obj = (CharacterPresent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CharacterPresent");
		FFColor arg1 = (FFColor)LuaScriptMgr.GetNetObject(L, 2, typeof(FFColor));
		// GetHairColor can change arg1 through ref, so Lua gets two results. The bool comes first,
		// then the color as it stands after the call, as in local ok, c = p:GetHairColor(c).
		bool o = obj.GetHairColor(ref arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushValue(L, arg1);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainAssetBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterPresent obj = (CharacterPresent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CharacterPresent");
		// The Lua boolean at index 2 is passed straight to GetMainAssetBundle, and the string it
		// returns is the only result.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		string o = obj.GetMainAssetBundle(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChildAssetBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterPresent obj = (CharacterPresent)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.CharacterPresent");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The TempList<string> result is handed back as a single Lua value through PushList.
		TempList<string> o = obj.GetChildAssetBundle(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}
    /// <summary>
    /// Cached type that GetClassType pushes to Lua.
    /// </summary>
    static Type classType = typeof(CharacterPresent);
}
