/*
 * Exposes CALTAVIA.DataItem to Lua as the library FF.DataItem. Register hands RegisterLib one
 * table of callable methods and one table of fields, and each field pairs a getter with either a
 * setter or null. Every callback receives the Lua state, reads its arguments from the Lua stack
 * and returns how many results it pushed. Getters and setters find the target item in stack slot
 * 1, and setters take the new value from slot 3. New builds an item from nothing or from one of
 * two network item types, and RefreshConfItem forwards to the item's own method.
 */
using System;
using LuaInterface;

public class FF_DataItemWrap
{
	/// <summary>
	/// Returned unchanged by GetClassType, so Lua can obtain the wrapped .NET type.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.DataItem);

	public static void Register(IntPtr L)
	{
		// The FF.DataItem table gets the instance method RefreshConfItem and the static-style
		// entries New and GetClassType.
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("RefreshConfItem", new LuaCSFunction(FF_DataItemWrap.RefreshConfItem)),
			new LuaMethod("New", new LuaCSFunction(FF_DataItemWrap._CreateFF_DataItem)),
			new LuaMethod("GetClassType", new LuaCSFunction(FF_DataItemWrap.GetClassType))
		};
		// The first seven fields are read-write. The six with a null setter, Conf through Type,
		// can only be read from Lua. Extra, the last one, is read-write again.
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("uuid", new LuaCSFunction(FF_DataItemWrap.get_uuid), new LuaCSFunction(FF_DataItemWrap.set_uuid)),
			new LuaField("id", new LuaCSFunction(FF_DataItemWrap.get_id), new LuaCSFunction(FF_DataItemWrap.set_id)),
			new LuaField("count", new LuaCSFunction(FF_DataItemWrap.get_count), new LuaCSFunction(FF_DataItemWrap.set_count)),
			new LuaField("expiredTime", new LuaCSFunction(FF_DataItemWrap.get_expiredTime), new LuaCSFunction(FF_DataItemWrap.set_expiredTime)),
			new LuaField("createTime", new LuaCSFunction(FF_DataItemWrap.get_createTime), new LuaCSFunction(FF_DataItemWrap.set_createTime)),
			new LuaField("itemType", new LuaCSFunction(FF_DataItemWrap.get_itemType), new LuaCSFunction(FF_DataItemWrap.set_itemType)),
			new LuaField("abandoned_by_debug_command", new LuaCSFunction(FF_DataItemWrap.get_abandoned_by_debug_command), new LuaCSFunction(FF_DataItemWrap.set_abandoned_by_debug_command)),
			new LuaField("Conf", new LuaCSFunction(FF_DataItemWrap.get_Conf), null),
			new LuaField("Quality", new LuaCSFunction(FF_DataItemWrap.get_Quality), null),
			new LuaField("NameWithColor", new LuaCSFunction(FF_DataItemWrap.get_NameWithColor), null),
			new LuaField("Desc", new LuaCSFunction(FF_DataItemWrap.get_Desc), null),
			new LuaField("Icon", new LuaCSFunction(FF_DataItemWrap.get_Icon), null),
			new LuaField("Type", new LuaCSFunction(FF_DataItemWrap.get_Type), null),
			new LuaField("Extra", new LuaCSFunction(FF_DataItemWrap.get_Extra), new LuaCSFunction(FF_DataItemWrap.set_Extra))
		};
		// Binds both arrays to CALTAVIA.DataItem under the dotted name FF.DataItem, with object
		// given as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.DataItem", typeof(CALTAVIA.DataItem), array, array2, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_DataItem(IntPtr L)
	{
		// The overload is picked only from the number of Lua arguments and, when there is one
		// argument, from its runtime type.
		int count = LuaDLL.lua_gettop(L);
		int result;
		// With no arguments, a default-constructed item is pushed as the single result.
		if (count == 0)
		{
			CALTAVIA.DataItem obj = new CALTAVIA.DataItem();
			LuaScriptMgr.PushObject(L, obj);
			result = 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Realm.GSimpleItem)))
		{
			// Taken when the one argument passes the GSimpleItem check. It is unwrapped and passed
			// to the matching constructor. This test runs before the GItem test, so an argument
			// that passes both checks ends up here.
			LANRAREL.Realm.GSimpleItem arg = (LANRAREL.Realm.GSimpleItem)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GSimpleItem));
			CALTAVIA.DataItem obj = new CALTAVIA.DataItem(arg);
			LuaScriptMgr.PushObject(L, obj);
			result = 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Realm.GItem)))
		{
			// Reached only when the GSimpleItem check failed. The argument goes to the GItem
			// constructor instead.
			LANRAREL.Realm.GItem arg2 = (LANRAREL.Realm.GItem)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GItem));
			CALTAVIA.DataItem obj = new CALTAVIA.DataItem(arg2);
			LuaScriptMgr.PushObject(L, obj);
			result = 1;
		}
		else
		{
			// Any other call, such as one with two arguments or with one argument of another type,
			// is reported as a Lua error naming FF.DataItem.New.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataItem.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached wrapped type as the one result.
		LuaScriptMgr.Push(L, FF_DataItemWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_uuid(IntPtr L)
	{
		// Every getter in this class follows the same steps. It reads the instance from slot 1,
		// reports a null instance with the field name, and then pushes the value as one result.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "uuid");
		}
		LuaScriptMgr.Push(L, dataItem.uuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "id");
		}
		LuaScriptMgr.Push(L, dataItem.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_count(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "count");
		}
		LuaScriptMgr.Push(L, dataItem.count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_expiredTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "expiredTime");
		}
		LuaScriptMgr.Push(L, dataItem.expiredTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_createTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "createTime");
		}
		LuaScriptMgr.Push(L, dataItem.createTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_itemType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "itemType");
		}
		LuaScriptMgr.Push(L, dataItem.itemType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_abandoned_by_debug_command(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "abandoned_by_debug_command");
		}
		LuaScriptMgr.Push(L, dataItem.abandoned_by_debug_command);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Conf(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "Conf");
		}
		// Conf goes through PushObject, like Extra and unlike the scalar fields, which use Push.
		LuaScriptMgr.PushObject(L, dataItem.Conf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Quality(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "Quality");
		}
		LuaScriptMgr.Push(L, dataItem.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NameWithColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "NameWithColor");
		}
		LuaScriptMgr.Push(L, dataItem.NameWithColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Desc(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "Desc");
		}
		LuaScriptMgr.Push(L, dataItem.Desc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Icon(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "Icon");
		}
		LuaScriptMgr.Push(L, dataItem.Icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "Type");
		}
		// The Type enum is cast to int, so Lua receives its underlying number rather than a name,
		// and Lua code must compare against those numbers.
		LuaScriptMgr.Push(L, (int)dataItem.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Extra(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "Extra");
		}
		// Extra is pushed as an object, and set_Extra reads it back as a CALTAVIA.ItemExtra.
		LuaScriptMgr.PushObject(L, dataItem.Extra);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_uuid(IntPtr L)
	{
		// Setters read the target from slot 1 and the new value from slot 3; slot 2 is not read.
		// They push nothing and return 0.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "uuid");
		}
		// GetLong keeps the full 64-bit value. expiredTime and createTime are set the same way.
		dataItem.uuid = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "id");
		}
		// The Lua number is cast from double to int, which truncates toward zero: 7.9 becomes 7
		// and -2.5 becomes -2. count and itemType are converted the same way.
		dataItem.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_count(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "count");
		}
		dataItem.count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_expiredTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "expiredTime");
		}
		dataItem.expiredTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_createTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "createTime");
		}
		dataItem.createTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_itemType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "itemType");
		}
		dataItem.itemType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_abandoned_by_debug_command(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "abandoned_by_debug_command");
		}
		// The flag is read from slot 3 through GetBoolean.
		dataItem.abandoned_by_debug_command = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Extra(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)luaObject;
		if (dataItem == null)
		{
			LuaScriptMgr.NilTargetError(L, "Extra");
		}
		// Slot 3 is fetched with CALTAVIA.ItemExtra as the expected type, matching what get_Extra
		// pushes.
		dataItem.Extra = (CALTAVIA.ItemExtra)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ItemExtra));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshConfItem(IntPtr L)
	{
		// Exactly one argument is accepted, the item itself, so Lua calls this with method syntax
		// such as item:RefreshConfItem().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is fetched as the FF.DataItem self object before the cast.
		CALTAVIA.DataItem dataItem = (CALTAVIA.DataItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataItem");
		// Nothing is pushed, so the Lua call returns no values.
		dataItem.RefreshConfItem();
		return 0;
	}
}
