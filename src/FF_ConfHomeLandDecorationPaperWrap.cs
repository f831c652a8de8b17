/*
 * Exposes CALTAVIA.ConfHomeLandDecorationPaper to Lua as FF.ConfHomeLandDecorationPaper,
 * registered with ConfHomeLandDecorationBase as its parent type. It adds an array of
 * ObjectiveCondition entries and the integer itemdecoration_id. Each getter pushes the current
 * member, and each setter replaces it from stack slot 3.
 */
using System;
using LuaInterface;

public class FF_ConfHomeLandDecorationPaperWrap
{
	static Type classType = typeof(CALTAVIA.ConfHomeLandDecorationPaper);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfHomeLandDecorationPaper),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("paper_unlock_condition", get_paper_unlock_condition, set_paper_unlock_condition),
			new LuaField("itemdecoration_id", get_itemdecoration_id, set_itemdecoration_id)
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfHomeLandDecorationPaper", typeof(CALTAVIA.ConfHomeLandDecorationPaper), methods, fields, typeof(CALTAVIA.ConfHomeLandDecorationBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfHomeLandDecorationPaper(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Zero arguments is the only accepted form; a call such as New({}) reaches the error
		// branch.
		if (count == 0)
		{
			CALTAVIA.ConfHomeLandDecorationPaper obj = new CALTAVIA.ConfHomeLandDecorationPaper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHomeLandDecorationPaper.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_paper_unlock_condition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationPaper o = (CALTAVIA.ConfHomeLandDecorationPaper)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "paper_unlock_condition");

		// The array member is pushed as one Lua value, not element by element here.
		LuaScriptMgr.PushArray(L, o.paper_unlock_condition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemdecoration_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationPaper o = (CALTAVIA.ConfHomeLandDecorationPaper)obj;

		// A null target goes to the error helper with the field name itemdecoration_id before the
		// member is read.
		if (o == null)
			LuaScriptMgr.NilTargetError(L, "itemdecoration_id");

		LuaScriptMgr.Push(L, o.itemdecoration_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_paper_unlock_condition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationPaper o = (CALTAVIA.ConfHomeLandDecorationPaper)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "paper_unlock_condition");

		// Slot 3 is converted to an ObjectiveCondition array and assigned over the old one; slot 2
		// is not read.
		o.paper_unlock_condition = LuaScriptMgr.GetArrayObject<CALTAVIA.ObjectiveCondition>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemdecoration_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHomeLandDecorationPaper o = (CALTAVIA.ConfHomeLandDecorationPaper)obj;

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "itemdecoration_id");

		// The Int32 cast truncates fractions, so 10.9 is stored as 10.
		o.itemdecoration_id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
