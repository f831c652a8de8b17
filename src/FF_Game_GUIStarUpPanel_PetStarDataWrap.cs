/*
 * Exposes the PetStarData class to Lua scripts. Register builds a table of methods and a table of
 * fields, pairing each field with a getter and a setter callback, and hands both to
 * LuaScriptMgr.RegisterLib under the dotted name FF.Game.GUIStarUpPanel.PetStarData. Scripts
 * create instances through New, which takes no arguments, and then read or assign fields, which
 * Lua routes to the get_ and set_ callbacks. Every callback follows the Lua C function convention:
 * it reads its operands from the stack behind L and returns how many values it pushed back.
 * Register has to run against a Lua state before any script touches the type.
 */
using System;
using LuaInterface;

public class FF_Game_GUIStarUpPanel_PetStarDataWrap
{
	/// <summary>
	/// Run once per Lua state before scripts use the type. The strings in regs and fields are the
	/// names Lua code sees, so renaming one here changes the script-facing API.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIStarUpPanel_PetStarData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// petId, starCount and skillId are written as numbers, attack, defence and hp as Lua
		// tables, and petName and upStarText as strings, matching the setters below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("petId", get_petId, set_petId),
			new LuaField("starCount", get_starCount, set_starCount),
			new LuaField("attack", get_attack, set_attack),
			new LuaField("defence", get_defence, set_defence),
			new LuaField("hp", get_hp, set_hp),
			new LuaField("skillId", get_skillId, set_skillId),
			new LuaField("petName", get_petName, set_petName),
			new LuaField("upStarText", get_upStarText, set_upStarText),
		};

		// typeof(object) is passed as the base type, so no other wrapped class is named as a
		// parent here.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIStarUpPanel.PetStarData", typeof(CALTAVIA.Game.GUIStarUpPanel.PetStarData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_GUIStarUpPanel_PetStarData(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to New. Only a call with none builds an
		// object, so PetStarData.New() succeeds while PetStarData.New(1) raises a Lua error
		// through luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = new CALTAVIA.Game.GUIStarUpPanel.PetStarData();
			LuaScriptMgr.PushObject(L, obj);
			// Returns 1 because exactly one value, the new object, was pushed.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIStarUpPanel.PetStarData.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
	    // Pushes the System.Type cached in classType instead of looking it up on each call.
	    LuaScriptMgr.Push(L, classType);
	    return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_petId(IntPtr L)
	{
		// Index 1 holds the object the field is read from. Nil yields null and goes to
		// NilTargetError with the field name, while a value of another type fails at the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "petId");
		}

		LuaScriptMgr.Push(L, obj.petId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_starCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "starCount");
		}

		LuaScriptMgr.Push(L, obj.starCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "attack");
		}

		LuaScriptMgr.Push(L, obj.attack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "defence");
		}

		LuaScriptMgr.Push(L, obj.defence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "hp");
		}

		LuaScriptMgr.Push(L, obj.hp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skillId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "skillId");
		}

		LuaScriptMgr.Push(L, obj.skillId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_petName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "petName");
		}

		LuaScriptMgr.Push(L, obj.petName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_upStarText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "upStarText");
		}

		LuaScriptMgr.Push(L, obj.upStarText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_petId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "petId");
		}

		// Setters run as field assignments, where the stack holds the object at 1, the key at 2
		// and the new value at 3. The C# cast truncates toward zero, so a Lua value of 3.7 stores
		// 3 and -2.5 stores -2.
		obj.petId = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment pushes nothing back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_starCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "starCount");
		}

		obj.starCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "attack");
		}

		// attack, defence and hp take a LuaTable from index 3 instead of a number.
		obj.attack = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "defence");
		}

		obj.defence = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "hp");
		}

		obj.hp = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skillId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "skillId");
		}

		obj.skillId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_petName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "petName");
		}

		// petName and upStarText take the value at index 3 through GetString.
		obj.petName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_upStarText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIStarUpPanel.PetStarData obj = (CALTAVIA.Game.GUIStarUpPanel.PetStarData)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "upStarText");
		}

		obj.upStarText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Initialized with the class's other statics and returned by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIStarUpPanel.PetStarData);
}
