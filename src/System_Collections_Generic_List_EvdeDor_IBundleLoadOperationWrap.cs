/*
 * Exposes a .NET List<CALTAVIA.Unity.IBundleLoadOperation> to Lua scripts by binding its
 * constructors, methods, indexer and two properties to static callbacks. Register builds the
 * method and field tables and hands them to LuaScriptMgr.RegisterLib. When Lua calls one of these
 * names, the matching callback reads its arguments from the Lua stack: the target list sits in
 * slot 1 and the arguments follow. It then calls the real List member and pushes any result back.
 * Where Lua passes a function as a predicate, action or comparison, the callback wraps it in a
 * .NET delegate that calls back into Lua once per element. Unsuffixed overloaded names pick an
 * overload by argument count; suffixed names each bind one fixed overload.
 */
using System;
using LuaInterface;

public class System_Collections_Generic_List_EvdeDor_IBundleLoadOperationWrap
{
	/// <summary>
	/// Must run once per Lua state before any script uses the list type. It only builds the two
	/// lookup tables and registers them, so it reads nothing from the Lua stack. The handlers it
	/// names are static and share no state except the static classType field.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Names without a suffix (BinarySearch, CopyTo, FindIndex, FindLastIndex, IndexOf,
		// LastIndexOf, Reverse, Sort) go to handlers that choose an overload from the number of
		// arguments on the stack. Names with a double-underscore suffix go to handlers that check
		// for one exact count and call one overload. This lets a script skip the count test when
		// it already knows the overload it wants. "New" is the constructor entry.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Add", Add),
			new LuaMethod("AddRange", AddRange),
			new LuaMethod("AsReadOnly", AsReadOnly),
			new LuaMethod("BinarySearch", BinarySearch),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Contains", Contains),
			new LuaMethod("CopyTo", CopyTo),
            new LuaMethod("Exists", Exists),
			new LuaMethod("Find", Find),
			new LuaMethod("FindAll", FindAll),
			new LuaMethod("FindIndex", FindIndex),
			new LuaMethod("FindLast", FindLast),
			new LuaMethod("FindLastIndex", FindLastIndex),
			new LuaMethod("ForEach", ForEach),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("GetRange", GetRange),
			new LuaMethod("IndexOf", IndexOf),
			new LuaMethod("Insert", Insert),
			new LuaMethod("InsertRange", InsertRange),
			new LuaMethod("LastIndexOf", LastIndexOf),
			new LuaMethod("Remove", Remove),
			new LuaMethod("RemoveAll", RemoveAll),
			new LuaMethod("RemoveAt", RemoveAt),
			new LuaMethod("RemoveRange", RemoveRange),
			new LuaMethod("Reverse", Reverse),
			new LuaMethod("Sort", Sort),
			new LuaMethod("ToArray", ToArray),
			new LuaMethod("TrimExcess", TrimExcess),
			new LuaMethod("TrueForAll", TrueForAll),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("BinarySearch__IBundleLoadOperation", BinarySearch__IBundleLoadOperation),
			new LuaMethod("BinarySearch__IBundleLoadOperation_IComparer_1", BinarySearch__IBundleLoadOperation_IComparer_1),
			new LuaMethod("BinarySearch__Int32_Int32_IBundleLoadOperation_IComparer_1", BinarySearch__Int32_Int32_IBundleLoadOperation_IComparer_1),
			new LuaMethod("CopyTo__IBundleLoadOperationArray", CopyTo__IBundleLoadOperationArray),
			new LuaMethod("CopyTo__IBundleLoadOperationArray_Int32", CopyTo__IBundleLoadOperationArray_Int32),
			new LuaMethod("CopyTo__Int32_IBundleLoadOperationArray_Int32_Int32", CopyTo__Int32_IBundleLoadOperationArray_Int32_Int32),
			new LuaMethod("FindIndex__Predicate_1", FindIndex__Predicate_1),
			new LuaMethod("FindIndex__Int32_Predicate_1", FindIndex__Int32_Predicate_1),
			new LuaMethod("FindIndex__Int32_Int32_Predicate_1", FindIndex__Int32_Int32_Predicate_1),
			new LuaMethod("FindLastIndex__Predicate_1", FindLastIndex__Predicate_1),
			new LuaMethod("FindLastIndex__Int32_Predicate_1", FindLastIndex__Int32_Predicate_1),
			new LuaMethod("FindLastIndex__Int32_Int32_Predicate_1", FindLastIndex__Int32_Int32_Predicate_1),
			new LuaMethod("IndexOf__IBundleLoadOperation", IndexOf__IBundleLoadOperation),
			new LuaMethod("IndexOf__IBundleLoadOperation_Int32", IndexOf__IBundleLoadOperation_Int32),
			new LuaMethod("IndexOf__IBundleLoadOperation_Int32_Int32", IndexOf__IBundleLoadOperation_Int32_Int32),
			new LuaMethod("LastIndexOf__IBundleLoadOperation", LastIndexOf__IBundleLoadOperation),
			new LuaMethod("LastIndexOf__IBundleLoadOperation_Int32", LastIndexOf__IBundleLoadOperation_Int32),
			new LuaMethod("LastIndexOf__IBundleLoadOperation_Int32_Int32", LastIndexOf__IBundleLoadOperation_Int32_Int32),
		    new LuaMethod("Reverse__Int32_Int32", Reverse__Int32_Int32),
			new LuaMethod("Sort__IComparer_1", Sort__IComparer_1),
			new LuaMethod("Sort__Comparison_1", Sort__Comparison_1),
			new LuaMethod("Sort__Int32_Int32_IComparer_1", Sort__Int32_Int32_IComparer_1),
			new LuaMethod("New", _CreateSystem_Collections_Generic_List_EvdeDor_IBundleLoadOperation),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Capacity gets both a getter and a setter callback, while Count has a null setter, so
		// Count is read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Capacity", get_Capacity, set_Capacity),
			new LuaField("Count", get_Count, null),
		};

		// Registers the tables under the given Lua name and ties them to the closed generic List
		// type, with System.Object passed as the base type.
		LuaScriptMgr.RegisterLib(L, "System_Collections_Generic_List_EvdeDor_IBundleLoadOperation", typeof(System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>), methods, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks the method as a target for native Lua callbacks, which Mono's
	/// ahead-of-time builds need for static methods called from native code. Following the Lua C
	/// API convention, the int each callback returns is the number of values it pushed for Lua to
	/// receive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSystem_Collections_Generic_List_EvdeDor_IBundleLoadOperation(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here equals the number of
		// constructor arguments, since New is called without a target list.
		int count = LuaDLL.lua_gettop(L);

		// With no arguments, Lua gets a new empty list with Count 0.
		if (count == 0)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = new System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>();
			LuaScriptMgr.PushList(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// The numeric test runs before the enumerable test, so a single number is always read
			// as an initial capacity. For example, New(8) gives a list with Capacity 8 and Count
			// 0, not a list holding 8. Casting to Int32 drops any fractional part, so 8.9 also
			// becomes 8. A negative capacity makes the List constructor throw.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = new System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>(arg0);
			LuaScriptMgr.PushList(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>)))
		{
			// A single enumerable argument is copied element by element into the new list. Later
			// changes to the source do not change the list.
			System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>));
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = new System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>(arg0);
			LuaScriptMgr.PushList(L, obj);
			return 1;
		}

		// Reached for any other argument count or type, such as two arguments or one string;
		// luaL_error raises a Lua error carrying this message.
		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type object held in the static classType field, so scripts can pass the exact
		// closed List type to APIs that expect a System.Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Capacity(IntPtr L)
	{
		// Unlike the method handlers, the property callbacks fetch slot 1 with GetLuaObject and
		// cast it directly, then test it against null themselves.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Capacity");
		// Capacity is the size of the internal array, which is at least Count. For example, after
		// four Adds to a new empty list it is typically 4, and after the fifth it is typically 8.
		LuaScriptMgr.Push(L, obj.Capacity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Count");
		// Count is the number of stored elements, which can be lower than Capacity.
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Capacity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Capacity");
		// The new value is read from slot 3; slot 2 is not read by this setter. Setting Capacity
		// below Count makes List throw ArgumentOutOfRangeException, so with 5 elements a value of
		// 4 fails and 5 or more succeeds.
		obj.Capacity = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		// CheckArgsCount is called with 2, the list in slot 1 plus the item. GetNetObjectSelf
		// fetches slot 1 and passes the type name string that LuaScriptMgr receives with it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// Add appends at index Count and pushes nothing back, so the Lua call yields no values.
		// When the internal array is full, List grows it, so Capacity can jump as a side effect.
		obj.Add(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>));
		// The source is enumerated once and its items are appended in order after the current last
		// element.
		obj.AddRange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AsReadOnly(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// AsReadOnly returns a wrapper over the same storage, not a copy. Later Adds or Removes on
		// the list show through the pushed read-only collection.
		System.Collections.ObjectModel.ReadOnlyCollection<CALTAVIA.Unity.IBundleLoadOperation> o = obj.AsReadOnly();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BinarySearch__IBundleLoadOperation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// List.BinarySearch assumes the list is already sorted by the same comparer. On a hit it
		// returns the index. On a miss it returns the bitwise complement of the insertion point:
		// searching b in [a, c] yields ~1, which is -2. A Lua caller can recover the insertion
		// point as -result - 1.
		System.Int32 o = obj.BinarySearch(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BinarySearch(IntPtr L)
	{
		// The branch is chosen by argument count including the list itself: 2 means item only, 3
		// means item plus comparer, and 5 means index, count, item and comparer.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			// Uses the default comparer, so elements need a usable comparison; otherwise List
			// throws InvalidOperationException.
			System.Int32 o = obj.BinarySearch(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg1 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>));
			// The comparer comes from slot 3 as a .NET object. Unlike the predicate handlers, this
			// path has no wrapping for a Lua function.
			System.Int32 o = obj.BinarySearch(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.Unity.IBundleLoadOperation arg2 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg3 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>));
			// Searches only the slice starting at arg0 of length arg1. For example, index 2 and
			// count 3 covers indices 2 to 4. Any hit is still reported as an index into the whole
			// list.
			System.Int32 o = obj.BinarySearch(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Any other count, such as 1 or 4, ends here with a Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.BinarySearch");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BinarySearch__IBundleLoadOperation_IComparer_1(IntPtr L)
	{
		// Fixed overload for the item-plus-comparer search, so exactly three stack values are
		// required.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg1 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>));
		System.Int32 o = obj.BinarySearch(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BinarySearch__Int32_Int32_IBundleLoadOperation_IComparer_1(IntPtr L)
	{
		// Fixed overload for the ranged search: list, start index, length, item and comparer, five
		// values in all.
		LuaScriptMgr.CheckArgsCount(L, 5);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Unity.IBundleLoadOperation arg2 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg3 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>));
		// The same complement encoding applies on a miss, and the insertion point it encodes is
		// relative to the whole list.
		System.Int32 o = obj.BinarySearch(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// Clear sets Count to 0 but leaves Capacity as it was. TrimExcess is the call that shrinks
		// the storage.
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Contains(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// Contains compares each element with the default equality comparer, which for interface
		// references is Equals. The scan is linear, so its cost grows with Count.
		System.Boolean o = obj.Contains(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyTo__IBundleLoadOperationArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// The destination array is obtained from slot 2 through GetArrayObject. No value is pushed
		// back, so copied elements are visible to Lua only through that same array object.
		CALTAVIA.Unity.IBundleLoadOperation[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.IBundleLoadOperation>(L, 2);
		// The one-argument form writes from array index 0 and needs array length at least Count; a
		// shorter array makes List throw ArgumentException.
		obj.CopyTo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyTo(IntPtr L)
	{
		// Dispatch by total count: 2 means array only, 3 means array plus start offset, and 5
		// means source index, array, array offset and element count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.IBundleLoadOperation>(L, 2);
			obj.CopyTo(arg0);
			return 0;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.IBundleLoadOperation>(L, 2);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			// arg1 is the array position where writing starts. For a list of 3 and an offset of 2,
			// the array needs length of at least 5.
			obj.CopyTo(arg0, arg1);
			return 0;
		}
		else if (count == 5)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Unity.IBundleLoadOperation[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.IBundleLoadOperation>(L, 3);
			System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
			System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
			// arg0 is the source start in the list, arg2 the destination start and arg3 the number
			// of elements. For example, (1, arr, 0, 2) copies list items 1 and 2 into arr[0] and
			// arr[1].
			obj.CopyTo(arg0, arg1, arg2, arg3);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.CopyTo");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyTo__IBundleLoadOperationArray_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.IBundleLoadOperation>(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Fixed two-argument form of CopyTo(array, arrayIndex); the argument count must be exactly
		// 3 including the list.
		obj.CopyTo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyTo__Int32_IBundleLoadOperationArray_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.Unity.IBundleLoadOperation>(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
		// Fixed form of CopyTo(index, array, arrayIndex, count); a range that runs past either the
		// list or the array makes List throw.
		obj.CopyTo(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Exists(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// The predicate starts null and is filled by one of the two branches below, depending on
		// what kind of value Lua passed in slot 2.
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		// A value that is not a Lua function is fetched as an existing .NET Predicate delegate,
		// for example one created elsewhere on the .NET side.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			// A Lua function is wrapped in a closure. The closure captures func and the state
			// pointer L, so it runs against that Lua state each time List calls it.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				// BeginPCall records the stack height before the call. The closure pushes the
				// element, invokes with one argument, reads results with PopValues relative to
				// that mark, and only then hands the same mark to EndPCall. Reading before
				// EndPCall keeps the results available when they are collected.
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                // Only the first returned value is used, and it is unboxed as bool. The Lua
                // predicate therefore has to return a boolean as its first result.
                return (bool)objs[0];
			};
		}

		// Exists stops at the first element for which the predicate returns true and yields false
		// on an empty list. On a list of 100 where item 0 matches, the Lua function runs once.
		System.Boolean o = obj.Exists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Same conversion as Exists: anything other than a Lua function is taken as a
			 // ready-made Predicate delegate.
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// Find returns the first match in index order, or null when nothing matches. PushObject
		// then hands that reference, or nil, to Lua.
		CALTAVIA.Unity.IBundleLoadOperation o = obj.Find(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function argument is cast to a .NET Predicate; a Lua function goes through
			 // the wrapping branch below.
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// FindAll runs the predicate on every element and returns a new list of the matches in
		// their original order. An empty result is an empty list, not null, and it is pushed as a
		// list object.
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> o = obj.FindAll(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindIndex__Predicate_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // As in the other predicate handlers, slot 2 must hold a Lua function or a Predicate
			 // delegate.
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// Returns the zero-based index of the first match, or -1 if none. The index is not shifted
		// to Lua's 1-based convention.
		System.Int32 o = obj.FindIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindIndex(IntPtr L)
	{
		// Dispatch by total count: 2 means predicate only, 3 means start index plus predicate, and
		// 4 means start, count and predicate. The predicate is always the last argument, so its
		// slot moves with the count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg0 = (param0) =>
				{
					int oldTop = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(oldTop, 1);
					object[] objs = func.PopValues(oldTop);
					func.EndPCall(oldTop);
					return (bool)objs[0];
				};
			}

			System.Int32 o = obj.FindIndex(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			// Start index for the forward search; the scan runs from here to the end of the list.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The wrapping closure for this branch reads the Lua function from slot 3, because
				// the start index occupies slot 2.
				arg1 = (param0) =>
				{
					int oldTop = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(oldTop, 1);
					object[] objs = func.PopValues(oldTop);
					func.EndPCall(oldTop);
					return (bool)objs[0];
				};
			}

			// For a list of 6 and start 2, indices 2 through 5 are tested. A start equal to Count
			// is allowed and simply finds nothing, giving -1.
			System.Int32 o = obj.FindIndex(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			// arg0 is the start and arg1 the number of elements to scan.
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int oldTop = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(oldTop, 1);
					object[] objs = func.PopValues(oldTop);
					func.EndPCall(oldTop);
					return (bool)objs[0];
				};
			}

			// Scans indices arg0 to arg0 + arg1 - 1; start 2 with count 3 tests 2, 3 and 4. A
			// range past the end makes List throw ArgumentOutOfRangeException.
			System.Int32 o = obj.FindIndex(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Counts other than 2, 3 or 4 raise a Lua error naming FindIndex.
		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.FindIndex");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindIndex__Int32_Predicate_1(IntPtr L)
	{
		// Fixed overload FindIndex(startIndex, match): exactly list, start and predicate.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// Returns an index into the whole list or -1, the same as the dispatcher's three-value
		// branch.
		System.Int32 o = obj.FindIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindIndex__Int32_Int32_Predicate_1(IntPtr L)
	{
		// Fixed overload FindIndex(startIndex, count, match); the predicate therefore sits in slot
		// 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// Only the window from arg0 of length arg1 is searched, but a hit is reported as an
		// absolute index.
		System.Int32 o = obj.FindIndex(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindLast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// FindLast scans from the end toward index 0 and returns the last matching element, or
		// null when none match.
		CALTAVIA.Unity.IBundleLoadOperation o = obj.FindLast(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindLastIndex__Predicate_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Non-function values are accepted only as existing Predicate delegates.
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// Returns the highest index whose element matches, or -1. For [x, y, x] with a predicate
		// matching x, the result is 2.
		System.Int32 o = obj.FindLastIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindLastIndex(IntPtr L)
	{
		// Dispatch mirrors FindIndex: 2, 3 or 4 values, with the predicate always in the last
		// slot.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg0 = (param0) =>
				{
					int oldTop = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(oldTop, 1);
					object[] objs = func.PopValues(oldTop);
					func.EndPCall(oldTop);
					return (bool)objs[0];
				};
			}

			System.Int32 o = obj.FindLastIndex(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			// For the backward search this start is the highest index examined; the scan moves
			// down to 0.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0) =>
				{
					int oldTop = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(oldTop, 1);
					object[] objs = func.PopValues(oldTop);
					func.EndPCall(oldTop);
					return (bool)objs[0];
				};
			}

			// With start 4 the indices tested are 4, 3, 2, 1, 0 in that order, and the first hit
			// on the way down is returned.
			System.Int32 o = obj.FindLastIndex(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			// arg0 is the starting (highest) index and arg1 how many elements to walk backward.
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) =>
				{
					int oldTop = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(oldTop, 1);
					object[] objs = func.PopValues(oldTop);
					func.EndPCall(oldTop);
					return (bool)objs[0];
				};
			}

			// Start 4 and count 3 tests indices 4, 3 and 2. The window must fit inside the list,
			// or List throws ArgumentOutOfRangeException.
			System.Int32 o = obj.FindLastIndex(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Counts other than 2, 3 or 4 raise a Lua error naming FindLastIndex.
		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.FindLastIndex");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindLastIndex__Int32_Predicate_1(IntPtr L)
	{
		// Fixed overload FindLastIndex(startIndex, match), searching from startIndex down to 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// The result is an absolute index or -1.
		System.Int32 o = obj.FindLastIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindLastIndex__Int32_Int32_Predicate_1(IntPtr L)
	{
		// Fixed overload FindLastIndex(startIndex, count, match); the predicate occupies slot 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg2 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 4);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// Scans arg1 elements downward from arg0, as in the four-value branch of the dispatcher.
		System.Int32 o = obj.FindLastIndex(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForEach(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// ForEach takes an Action rather than a Predicate, so the wrapper below produces no return
		// value.
		System.Action<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value must already be a .NET Action for this element type.
			 arg0 = (System.Action<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
				// The Lua function's results are never read; EndPCall is handed the mark from
				// BeginPCall right after the call. Anything the function returns is ignored.
				func.EndPCall(oldTop);
			};
		}

		// Calls the action once per element in index order. Nothing is pushed, so the Lua call
		// yields no values.
		obj.ForEach(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// List.Enumerator is a struct. Casting it to IEnumerator boxes it, so Lua holds one shared
		// object whose MoveNext and Current advance together. Pushing the struct unboxed would
		// give Lua a separate copy.
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>.Enumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, (System.Collections.IEnumerator)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// GetRange copies the references of arg1 elements starting at arg0 into a new list.
		// Changes to that list's membership do not affect the original. For example, (1, 2) on [a,
		// b, c, d] yields [b, c].
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> o = obj.GetRange(arg0, arg1);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IndexOf__IBundleLoadOperation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// IndexOf returns the first index whose element equals the argument under default
		// equality, or -1.
		System.Int32 o = obj.IndexOf(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IndexOf(IntPtr L)
	{
		// Dispatch by total count: 2 means item only, 3 means item and start, and 4 means item,
		// start and count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Int32 o = obj.IndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			// Searches forward from arg1 to the end; for [a, b, a], searching a from 1 gives 2.
			System.Int32 o = obj.IndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
			// Searches indices arg1 to arg1 + arg2 - 1. For [a, b, a, b], searching b with start 1
			// and count 2 covers indices 1 and 2 and gives 1.
			System.Int32 o = obj.IndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.IndexOf");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IndexOf__IBundleLoadOperation_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Fixed overload IndexOf(item, index); exactly three stack values.
		System.Int32 o = obj.IndexOf(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IndexOf__IBundleLoadOperation_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		// Fixed overload IndexOf(item, index, count); a window past the end makes List throw.
		System.Int32 o = obj.IndexOf(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Insert(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation arg1 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// arg0 may be any value from 0 to Count; inserting at Count appends. Elements at and after
		// arg0 shift up by one, so their indices grow by 1.
		obj.Insert(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InsertRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation> arg1 = (System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IEnumerable<CALTAVIA.Unity.IBundleLoadOperation>));
		// All items from the enumerable are placed starting at arg0, in source order, and later
		// elements shift up by the number inserted.
		obj.InsertRange(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LastIndexOf__IBundleLoadOperation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// LastIndexOf scans from the end and returns the highest matching index, or -1.
		System.Int32 o = obj.LastIndexOf(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LastIndexOf(IntPtr L)
	{
		// Dispatch by total count: 2 means item only, 3 means item and start, and 4 means item,
		// start and count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Int32 o = obj.LastIndexOf(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			// arg1 is the highest index examined; the search walks down to 0. For [a, b, a],
			// searching a from 1 returns 0.
			System.Int32 o = obj.LastIndexOf(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
			// Walks arg2 elements downward from arg1. Start 3 and count 2 examines indices 3 and 2
			// only.
			System.Int32 o = obj.LastIndexOf(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.LastIndexOf");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LastIndexOf__IBundleLoadOperation_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Fixed overload LastIndexOf(item, index), scanning backward from index.
		System.Int32 o = obj.LastIndexOf(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LastIndexOf__IBundleLoadOperation_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		// Fixed overload LastIndexOf(item, index, count); the backward window must fit within the
		// list.
		System.Int32 o = obj.LastIndexOf(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		CALTAVIA.Unity.IBundleLoadOperation arg0 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// Remove deletes only the first equal element and reports whether one was found. For [a,
		// b, a], removing a leaves [b, a] and pushes true.
		System.Boolean o = obj.Remove(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value is taken as an existing Predicate delegate.
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// RemoveAll tests every element, removes each match, keeps the rest in their original
		// order and pushes how many were removed. For [1, 2, 3, 4] with an even test, 2 is pushed
		// and [1, 3] remains.
		System.Int32 o = obj.RemoveAll(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Removes the element at zero-based arg0 and shifts later ones down. arg0 must be below
		// Count, or List throws ArgumentOutOfRangeException.
		obj.RemoveAt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Removes arg1 elements starting at arg0; (1, 2) on [a, b, c, d] leaves [a, d]. A count of
		// 0 removes nothing.
		obj.RemoveRange(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reverse(IntPtr L)
	{
		// Dispatch by total count: 1 reverses the whole list, 3 reverses a range, and anything
		// else raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			obj.Reverse();
			return 0;
		}
		else if (count == 3)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			// Reverses only arg1 elements starting at arg0. For [a, b, c, d], (1, 2) gives [a, c,
			// b, d].
			obj.Reverse(arg0, arg1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.Reverse");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reverse__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Fixed two-argument Reverse(index, count), requiring exactly three stack values.
		obj.Reverse(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Sort(IntPtr L)
	{
		// With two values, CheckTypes on slots 1 and 2 decides between a Comparison and an
		// IComparer. The Comparison test runs first, and a count of 3 is not accepted.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			// The default comparer requires elements that can compare themselves; otherwise List
			// throws InvalidOperationException. List.Sort is not stable, so equal elements may
			// change order.
			obj.Sort();
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>), typeof(System.Comparison<CALTAVIA.Unity.IBundleLoadOperation>)))
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Comparison<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 // Here a non-function value is fetched with GetLuaObject and cast straight to
				 // Comparison, unlike the dedicated Sort__Comparison_1 handler below, which uses
				 // GetNetObject.
				 arg0 = (System.Comparison<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The wrapper pushes both elements and calls the Lua function with two arguments.
				// Its first result is unboxed as an int: negative means param0 sorts first, zero
				// means equal, and positive means param1 sorts first.
				arg0 = (param0, param1) =>
				{
					int oldTop = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					LuaScriptMgr.PushObject(L, param1);
					func.PCall(oldTop, 2);
                    object[] objs = func.PopValues(oldTop);
					func.EndPCall(oldTop);
                    return (int)objs[0];
				};
			}

			// The comparison is called many times during the sort, and each call crosses into Lua,
			// so the cost grows with the number of comparisons.
			obj.Sort(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>), typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)))
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			// IComparer path: slot 2 is fetched with GetLuaObject and cast, with no wrapping of a
			// Lua function.
			System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Sort(arg0);
			return 0;
		}
		else if (count == 4)
		{
			System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg2 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>));
			// Sorts only arg1 elements starting at arg0 using the comparer from slot 4. For
			// example, (0, 3, cmp) on a list of 5 orders the first three and leaves indices 3 and
			// 4 unchanged.
			obj.Sort(arg0, arg1, arg2);
			return 0;
		}

		// Counts other than 1, 2 or 4, or two values matching neither comparer type, raise a Lua
		// error.
		LuaDLL.luaL_error(L, "invalid arguments to method: List<FF.Unity.IBundleLoadOperation>.Sort");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Sort__IComparer_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>));
		// Fixed overload Sort(IComparer); the comparer must be a .NET object, because no
		// Lua-function wrapping happens here.
		obj.Sort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Sort__Comparison_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Comparison<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Non-function values go through GetNetObject with the Comparison type.
			 arg0 = (System.Comparison<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Comparison<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Same two-argument wrapper as in the Sort dispatcher: the Lua function returns an
			// integer sign for each pair of elements.
			arg0 = (param0, param1) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(oldTop, 2);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (int)objs[0];
			};
		}

		// Sorts the whole list in place and pushes nothing.
		obj.Sort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Sort__Int32_Int32_IComparer_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation> arg2 = (System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.IComparer<CALTAVIA.Unity.IBundleLoadOperation>));
		// Fixed ranged overload Sort(index, count, comparer), requiring exactly four stack values.
		obj.Sort(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// ToArray copies the element references into a new array of length Count, which is then
		// pushed with PushArray. Later changes to the list do not affect that array.
		CALTAVIA.Unity.IBundleLoadOperation[] o = obj.ToArray();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TrimExcess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// Sets Capacity toward Count to release unused storage, though List may leave Capacity
		// unchanged when the list is already nearly full.
		obj.TrimExcess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TrueForAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
                object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
                return (bool)objs[0];
			};
		}

		// TrueForAll returns false at the first element that fails and returns true for an empty
		// list, so a Lua predicate that always returns false still gives true when Count is 0.
		System.Boolean o = obj.TrueForAll(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		// The index is zero-based and passed through unchanged, so get_Item(0) returns the first
		// element. An index outside 0 to Count-1 makes the List indexer throw
		// ArgumentOutOfRangeException.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation o = obj[arg0];
		// PushObject is used because the element is an interface reference; a stored null reaches
		// Lua as nil.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation> obj = (System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<FF.Unity.IBundleLoadOperation>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.IBundleLoadOperation arg1 = (CALTAVIA.Unity.IBundleLoadOperation)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.IBundleLoadOperation));
		// Replaces the element at zero-based arg0 without changing Count. Unlike Insert, an index
		// equal to Count is out of range here.
		obj[arg0] = arg1;
		return 0;
	}

	/// <summary>
	/// Holds the closed generic List type that GetClassType pushes. C# initializes it before any
	/// static method of the class reads it.
	/// </summary>
	static Type classType = typeof(System.Collections.Generic.List<CALTAVIA.Unity.IBundleLoadOperation>);
}
