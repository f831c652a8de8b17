/*
 * Exposes the UI icon component CALTAVIA.Game.UIIconCommon to Lua scripts under the name
 * FF.Game.UIIconCommon, as a subtype of CALTAVIA.Game.UIIcon. Register must run once per Lua
 * state, before any script uses the name, because it installs the method table and the field
 * accessors that every other static here is reached through. Each callback reads its arguments
 * from the Lua stack, with the target instance at index 1, converts them to .NET values, and calls
 * the matching instance member. The return value is the number of results pushed back to Lua. The
 * overloaded names choose a C# overload at run time, while the names with a type suffix bind one
 * overload directly.
 */
using System;
using LuaInterface;

public class FF_Game_UIIconCommonWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them to LuaScriptMgr.RegisterLib. The plain
	/// names ShowItem, ShowHero and ShowBonus go to dispatchers that inspect the arguments. The
	/// suffixed names such as ShowItem__Int32_Boolean skip that inspection, so a script that knows
	/// its argument types can call one overload directly. "__eq" installs Lua_Eq as the equality
	/// metamethod, so a == b in Lua between two wrapped icons compares the underlying objects.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ShowItem", ShowItem),
			new LuaMethod("ShowItemWithCount", ShowItemWithCount),
			new LuaMethod("ShowHero", ShowHero),
			new LuaMethod("ShowHeroWithCount", ShowHeroWithCount),
			new LuaMethod("ShowHeroSkill", ShowHeroSkill),
			new LuaMethod("ShowEquipment", ShowEquipment),
			new LuaMethod("ShowBonus", ShowBonus),
			new LuaMethod("ShowDataAward", ShowDataAward),
			new LuaMethod("ShowCost", ShowCost),
			new LuaMethod("ShowCostWithTotalCount", ShowCostWithTotalCount),
			new LuaMethod("SetCountLabelColor", SetCountLabelColor),
			new LuaMethod("ShowItem__Int32_Boolean", ShowItem__Int32_Boolean),
			new LuaMethod("ShowItem__ConfItem_Boolean", ShowItem__ConfItem_Boolean),
			new LuaMethod("ShowHero__Int32_Boolean", ShowHero__Int32_Boolean),
			new LuaMethod("ShowHero__ConfHero_Boolean", ShowHero__ConfHero_Boolean),
			new LuaMethod("ShowBonus__EGoodsType_Int32_Int32_Boolean_Boolean", ShowBonus__EGoodsType_Int32_Int32_Boolean_Boolean),
			new LuaMethod("ShowBonus__ConfBonus_Boolean_Boolean", ShowBonus__ConfBonus_Boolean_Boolean),
			new LuaMethod("New", _CreateFF_Game_UIIconCommon),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter, so all four sprite fields can be both read and
		// assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("icon_frame_bg", get_icon_frame_bg, set_icon_frame_bg),
			new LuaField("icon_overlay", get_icon_overlay, set_icon_overlay),
			new LuaField("icon_bglay", get_icon_bglay, set_icon_bglay),
			new LuaField("icon_small", get_icon_small, set_icon_small),
		};

		// The last argument names UIIcon as the base type, so members registered for UIIcon are
		// also expected to resolve on these objects.
		LuaScriptMgr.RegisterLib(L, "FF.Game.UIIconCommon", typeof(CALTAVIA.Game.UIIconCommon), regs, fields, typeof(CALTAVIA.Game.UIIcon));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_UIIconCommon(IntPtr L)
	{
		// Scripts cannot create this component with New; calling it raises a Lua error, so
		// instances only reach Lua from C# code.
		LuaDLL.luaL_error(L, "FF.Game.UIIconCommon class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType field, so Lua gets the System.Type of the wrapped component
		// rather than of this wrapper.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon_frame_bg(IntPtr L)
	{
		// For a field read, the Lua object being indexed is at stack index 1. A nil or missing
		// object is reported through NilTargetError, naming the field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_frame_bg");
		LuaScriptMgr.Push(L, obj.icon_frame_bg);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon_overlay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_overlay");
		LuaScriptMgr.Push(L, obj.icon_overlay);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon_bglay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_bglay");
		LuaScriptMgr.Push(L, obj.icon_bglay);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon_small(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_small");
		LuaScriptMgr.Push(L, obj.icon_small);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon_frame_bg(IntPtr L)
	{
		// For a field write, Lua passes (object, key, value), so index 2 holds the field name and
		// the new sprite is read from index 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_frame_bg");
		obj.icon_frame_bg = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon_overlay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_overlay");
		obj.icon_overlay = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon_bglay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_bglay");
		obj.icon_bglay = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon_small(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_small");
		obj.icon_small = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowItem__Int32_Boolean(IntPtr L)
	{
		// Exactly three stack values are required: self, the numeric id and the flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		// The Lua number is cast to int, which truncates toward zero; for example 12.9 arrives as
		// 12.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ShowItem(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowItem(IntPtr L)
	{
		// The overload is chosen by the total number of stack values, self included, and then by
		// their types.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes matches from index 1, so the three types listed describe self, the first
		// argument and the second. A table-backed ConfItem is tried before a plain number. The two
		// checks cannot both match, since a value is either a wrapped object or a number.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIIconCommon), typeof(CALTAVIA.ConfItem), typeof(bool)))
		{
			CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
			// The raw lua_toboolean and lua_tonumber are used here because CheckTypes has already
			// confirmed the types.
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.ShowItem(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIIconCommon), typeof(int), typeof(bool)))
		{
			CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.ShowItem(arg0,arg1);
			return 0;
		}
		// Reached when there are not three values or neither type pattern fits, for example when a
		// string id is passed.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIIconCommon.ShowItem");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowItem__ConfItem_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		// GetNetObject fetches the argument with the expected type ConfItem, unlike the
		// dispatcher, which uses GetLuaObject after its own type check.
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ShowItem(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowItemWithCount(IntPtr L)
	{
		// Six stack values are required: self, two numbers, two flags and the label formatter at
		// index 6.
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		Func<int, string> arg4 = null;
		LuaTypes funcType5 = LuaDLL.lua_type(L, 6);

		// When index 6 is not a Lua function, it is read as a Func<int, string> delegate object
		// that already exists on the .NET side.
		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			 arg4 = (Func<int,string>)LuaScriptMgr.GetNetObject(L, 6, typeof(Func<int,string>));
		}
		else
		{
			// A Lua function is wrapped in a C# lambda that captures both func and the state L.
			// Each call of the lambda runs the Lua function with the int pushed as its only
			// argument.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
			arg4 = (param0) =>
			{
				// BeginPCall has to come first: the value it returns is passed to PCall, PopValues
				// and EndPCall, and the pushed argument must sit above it on the stack.
				int error = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				// The 1 is the number of arguments pushed, which here is only param0.
				func.PCall(error, 1);
				object[] objs = func.PopValues(error);
				func.EndPCall(error);
				// Only the first value returned by the Lua function is used, cast to string; any
				// further return values are ignored.
				return (string)objs[0];
			};
		}

		obj.ShowItemWithCount(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowHero__Int32_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ShowHero(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowHero(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The dispatch mirrors ShowItem: a wrapped ConfHero is checked first, then a numeric hero
		// id, and both need exactly three stack values.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIIconCommon), typeof(CALTAVIA.ConfHero), typeof(bool)))
		{
			CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
			CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetLuaObject(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.ShowHero(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.UIIconCommon), typeof(int), typeof(bool)))
		{
			CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.ShowHero(arg0,arg1);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIIconCommon.ShowHero");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowHeroWithCount(IntPtr L)
	{
		// Four values are needed: self, two numbers truncated to int, and one flag.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ShowHeroWithCount(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowHero__ConfHero_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		CALTAVIA.ConfHero arg0 = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfHero));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ShowHero(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowHeroSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		// The skill data comes from the object fetched at index 2 for the type HeroSkillData.
		CALTAVIA.HeroSkillData arg0 = (CALTAVIA.HeroSkillData)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.HeroSkillData));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ShowHeroSkill(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		CALTAVIA.ConfItemEquipment arg0 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemEquipment));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ShowEquipment(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowBonus__EGoodsType_Int32_Int32_Boolean_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		// The enum arrives from Lua as its underlying number, which is truncated to int and then
		// cast to EGoodsType. A number with no named member still becomes an EGoodsType value.
		CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		obj.ShowBonus(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowBonus(IntPtr L)
	{
		// Unlike ShowItem and ShowHero, this dispatcher picks the overload by argument count
		// alone, with no type check. Four values select the ConfBonus form; six select the form
		// with a goods type, two ints and two flags.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
			CALTAVIA.ConfBonus arg0 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfBonus));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.ShowBonus(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 6)
		{
			CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
			CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
			obj.ShowBonus(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		// Any count other than four or six ends here with a Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.UIIconCommon.ShowBonus");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowBonus__ConfBonus_Boolean_Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		CALTAVIA.ConfBonus arg0 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfBonus));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ShowBonus(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowDataAward(IntPtr L)
	{
		// The award object comes from index 2, and its two flags come from indexes 3 and 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		CALTAVIA.DataAward arg0 = (CALTAVIA.DataAward)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataAward));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ShowDataAward(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCost));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ShowCost(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowCostWithTotalCount(IntPtr L)
	{
		// The order differs from ShowCost: index 3 is a number truncated to int, and the one flag
		// is at index 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCost));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ShowCostWithTotalCount(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCountLabelColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIIconCommon obj = (CALTAVIA.Game.UIIconCommon)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.UIIconCommon");
		// GetColor converts the Lua value at index 2 into a UnityEngine.Color.
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		obj.SetCountLabelColor(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof( LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are converted with as, so any value that is not a UnityEngine.Object
		// becomes null. The comparison then uses Unity's == operator, which also treats a
		// destroyed object as equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Because of the as conversion, two values that are not Unity objects both become null, so
		// this compares true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);

		return 1;
	}

	/// <summary>
	/// This is the type object that GetClassType returns to Lua.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.UIIconCommon);
}
