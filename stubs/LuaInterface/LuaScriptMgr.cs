// Stand-in for the uLua runtime's LuaScriptMgr and the entries wrappers register (LuaMethod,
// LuaField), in the global namespace as the code names them: owns the LuaState, registers the
// generated wrappers' class tables, and moves values between the Lua stack and C# (objects go as
// userdata that map back).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LuaInterface;

public struct LuaMethod
{
	public string name;
	public LuaCSFunction func;

	public LuaMethod(string name, LuaCSFunction func)
	{
		this.name = name;
		this.func = func;
	}
}

public struct LuaField
{
	public string name;
	public LuaCSFunction getter;
	public LuaCSFunction setter;

	public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
	{
		this.name = name;
		this.getter = getter;
		this.setter = setter;
	}
}

public partial class LuaScriptMgr
{
	public static LuaScriptMgr Instance { get; private set; }
	public LuaState lua;

	public LuaScriptMgr() : this(null)
	{
	}

	public LuaScriptMgr(ReadLuaFile loader)
	{
		Instance = this;
		lua = new LuaState();
		lua.loader = loader;
	}

	public LuaTable GetLuaTable(string tableName)
	{
		return lua[tableName] as LuaTable;
	}

	// Nothing of this runtime waits for the script bundle or for a frame.
	public void OnBundleLoaded()
	{
	}

	public void Update()
	{
	}

	public void LuaGC()
	{
		LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCCOLLECT, 0);
	}

	/// <summary>One incremental step; true when it finished a collection cycle.</summary>
	public bool LuaGCStep(int power)
	{
		return LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCSTEP, power) != 0;
	}

	public void Destroy()
	{
		lua.Close();
		if (Instance == this)
			Instance = null;
	}

	/// <summary>
	/// Pushes the value at a dotted path from the globals (nil when a part is missing). Raw lookups:
	/// a namespace table's __index may raise a Lua error, which C# must not meet unprotected.
	/// </summary>
	internal static void PushPath(IntPtr L, string fullPath)
	{
		LuaDLL.lua_pushvalue(L, LuaIndexes.LUA_GLOBALSINDEX);
		foreach (string part in fullPath.Split('.'))
		{
			if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.lua_pop(L, 1);
				LuaDLL.lua_pushnil(L);
				return;
			}
			LuaDLL.lua_pushstring(L, part);
			LuaDLL.lua_rawget(L, -2);
			LuaDLL.lua_remove(L, -2);
		}
	}

	/// <summary>Leaves on the stack the table at the dotted path, making the missing ones.</summary>
	public static void CreateTable(IntPtr L, string fullPath)
	{
		LuaDLL.lua_pushvalue(L, LuaIndexes.LUA_GLOBALSINDEX);
		foreach (string part in fullPath.Split('.'))
		{
			LuaDLL.lua_pushstring(L, part);
			LuaDLL.lua_rawget(L, -2);
			if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
			{
				LuaDLL.lua_pop(L, 1);
				LuaDLL.lua_newtable(L);
				LuaDLL.lua_pushstring(L, part);
				LuaDLL.lua_pushvalue(L, -2);
				LuaDLL.lua_rawset(L, -4);
			}
			LuaDLL.lua_remove(L, -2);
		}
	}

	public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
	{
		CreateTable(L, libName);
		for (int i = 0; i < regs.Length; i++)
		{
			LuaDLL.lua_pushstdcallcfunction(L, regs[i].func);
			LuaDLL.luanet_rawsetfield(L, -2, regs[i].name);
		}
		LuaDLL.lua_pop(L, 1);
	}

	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
	{
		RegisterLib(L, libName, t, regs, new LuaField[0], null);
	}

	/// <summary>
	/// The class table of t holds its methods and fields ({getter, setter}); it is the metatable of
	/// t's objects and of the global table libName, and its own metatable is baseType's class table.
	/// </summary>
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
	{
		ObjectTranslator translator = ObjectTranslator.FromState(L);
		int top = LuaDLL.lua_gettop(L);
		CreateTable(L, libName);
		translator.PushTypeMeta(L, t);
		translator.registered.Add(t);
		translator.libNames[t] = libName;
		translator.SetMetamethods(L);
		for (int i = 0; i < regs.Length; i++)
		{
			LuaDLL.lua_pushstdcallcfunction(L, regs[i].func);
			LuaDLL.luanet_rawsetfield(L, -2, regs[i].name);
		}
		for (int i = 0; i < fields.Length; i++)
		{
			LuaDLL.lua_createtable(L, 2, 0);
			if (fields[i].getter != null)
			{
				LuaDLL.lua_pushstdcallcfunction(L, fields[i].getter);
				LuaDLL.lua_rawseti(L, -2, 1);
			}
			if (fields[i].setter != null)
			{
				LuaDLL.lua_pushstdcallcfunction(L, fields[i].setter);
				LuaDLL.lua_rawseti(L, -2, 2);
			}
			LuaDLL.luanet_rawsetfield(L, -2, fields[i].name);
		}
		if (baseType != null)
		{
			translator.PushTypeMeta(L, baseType);
			LuaDLL.lua_setmetatable(L, -2);
		}
		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, libName);
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_settop(L, top);
	}

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = LuaDLL.lua_gettop(L);
		if (n != count)
			LuaDLL.luaL_error(L, string.Format("no overload of the method takes '{0}' arguments (expected {1})", n, count));
	}

	public static void NilTargetError(IntPtr L, string name)
	{
		if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			LuaDLL.luaL_error(L, "unknown member name " + name);
		else
			LuaDLL.luaL_error(L, "attempt to index " + name + " on a nil value");
	}

	// ---- from Lua ----

	public static object GetLuaObject(IntPtr L, int idx)
	{
		switch (LuaDLL.lua_type(L, idx))
		{
			case LuaTypes.LUA_TNUMBER:
				return LuaDLL.lua_tonumber(L, idx);
			case LuaTypes.LUA_TSTRING:
				return LuaDLL.lua_tostring(L, idx);
			case LuaTypes.LUA_TBOOLEAN:
				return LuaDLL.lua_toboolean(L, idx);
			case LuaTypes.LUA_TTABLE:
				return ToLuaTable(L, idx);
			case LuaTypes.LUA_TFUNCTION:
				return ToLuaFunction(L, idx);
			case LuaTypes.LUA_TUSERDATA:
				return ObjectTranslator.FromState(L).GetObject(L, idx);
			case LuaTypes.LUA_TLIGHTUSERDATA:
				return LuaDLL.lua_touserdata(L, idx);
			default:
				return null;
		}
	}

	public static object GetVarObject(IntPtr L, int idx)
	{
		return GetLuaObject(L, idx);
	}

	public static LuaFunction ToLuaFunction(IntPtr L, int idx)
	{
		LuaDLL.lua_pushvalue(L, idx);
		return new LuaFunction(LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX), ObjectTranslator.FromState(L).state.L);
	}

	public static LuaTable ToLuaTable(IntPtr L, int idx)
	{
		LuaDLL.lua_pushvalue(L, idx);
		return new LuaTable(LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX), ObjectTranslator.FromState(L).state.L);
	}

	static void TypeError(IntPtr L, int idx, string expected)
	{
		// The "got" part prints the LuaTypes member name, such as LUA_TSTRING or LUA_TNONE for an
		// index past the top, not Lua's own type name.
		LuaDLL.luaL_error(L, string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, LuaDLL.lua_type(L, idx)));
	}

	public static LuaFunction GetLuaFunction(IntPtr L, int idx)
	{
		LuaTypes t = LuaDLL.lua_type(L, idx);
		if (t == LuaTypes.LUA_TNIL)
			return null;
		if (t != LuaTypes.LUA_TFUNCTION)
			TypeError(L, idx, "function");
		return ToLuaFunction(L, idx);
	}

	public static LuaTable GetLuaTable(IntPtr L, int idx)
	{
		LuaTypes t = LuaDLL.lua_type(L, idx);
		if (t == LuaTypes.LUA_TNIL)
			return null;
		if (t != LuaTypes.LUA_TTABLE)
			TypeError(L, idx, "table");
		return ToLuaTable(L, idx);
	}

	public static double GetNumber(IntPtr L, int idx)
	{
		if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TNUMBER)
			TypeError(L, idx, "number");
		return LuaDLL.lua_tonumber(L, idx);
	}

	public static bool GetBoolean(IntPtr L, int idx)
	{
		if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TBOOLEAN)
			TypeError(L, idx, "boolean");
		return LuaDLL.lua_toboolean(L, idx);
	}

	public static string GetLuaString(IntPtr L, int idx)
	{
		switch (LuaDLL.lua_type(L, idx))
		{
			case LuaTypes.LUA_TNIL:
				return null;
			case LuaTypes.LUA_TSTRING:
			case LuaTypes.LUA_TNUMBER:
				return LuaDLL.lua_tostring(L, idx);
			case LuaTypes.LUA_TUSERDATA:
				object o = GetLuaObject(L, idx);
				return o != null ? o.ToString() : null;
			default:
				TypeError(L, idx, "string");
				return null;
		}
	}

	public static string GetString(IntPtr L, int idx)
	{
		return GetLuaString(L, idx);
	}

	/// <summary>A number, or a string for the digits a double cannot hold.</summary>
	public static long GetLong(IntPtr L, int idx)
	{
		if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TSTRING)
			return long.Parse(LuaDLL.lua_tostring(L, idx));
		// This cast truncates toward zero (-2.7 gives -2), unlike the half-to-even rounding
		// GetNetObject uses.
		return (long)GetNumber(L, idx);
	}

	public static ulong GetULong(IntPtr L, int idx)
	{
		if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TSTRING)
			return ulong.Parse(LuaDLL.lua_tostring(L, idx));
		return (ulong)GetNumber(L, idx);
	}

	public static LuaStringBuffer GetStringBuffer(IntPtr L, int idx)
	{
		if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TNIL)
			return null;
		if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TSTRING)
			TypeError(L, idx, "string");
		return new LuaStringBuffer(LuaDLL.lua_tobytes(L, idx));
	}

	/// <summary>Whether the Lua value at idx can be taken as a t.</summary>
	static bool Matches(IntPtr L, int idx, Type t)
	{
		if (t == typeof(object))
			return true;
		switch (LuaDLL.lua_type(L, idx))
		{
			case LuaTypes.LUA_TNIL:
			case LuaTypes.LUA_TNONE:
				// Nil fits reference types and Nullable<T>, so nil passed for an int argument
				// fails while nil for an int? passes.
				return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
			case LuaTypes.LUA_TNUMBER:
				t = Nullable.GetUnderlyingType(t) ?? t;
				return t.IsPrimitive && t != typeof(bool) || t.IsEnum || t == typeof(decimal);
			case LuaTypes.LUA_TSTRING:
				return t == typeof(string) || t == typeof(LuaStringBuffer);
			case LuaTypes.LUA_TBOOLEAN:
				return t == typeof(bool) || t == typeof(bool?);
			case LuaTypes.LUA_TTABLE:
				return t == typeof(LuaTable) || ListElement(t) != null;
			case LuaTypes.LUA_TFUNCTION:
				return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
			case LuaTypes.LUA_TUSERDATA:
				object o = GetLuaObject(L, idx);
				// A userdata that maps to no object passes for any t.
				return o == null || t.IsInstanceOfType(o);
			default:
				return false;
		}
	}

	public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
	{
		for (int i = 0; i < types.Length; i++)
		{
			if (types[i] != null && !Matches(L, begin + i, types[i]))
				return false;
		}
		return true;
	}

	public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
	{
		for (int i = 0; i < count; i++)
		{
			if (!Matches(L, begin + i, t))
				return false;
		}
		return true;
	}

	/// <summary>The element type when a table 1..n (as PushList/PushArray hand lists to Lua) can stand for a t:
	/// an array, or a list type a List of the elements fills; else null.</summary>
	static Type ListElement(Type t)
	{
		if (t.IsArray)
			return t.GetElementType();
		if (!t.IsGenericType || t.GetGenericArguments().Length != 1)
			return null;
		Type e = t.GetGenericArguments()[0];
		// List<int> fills IList<int> or IEnumerable<int>, so those give int; HashSet<int> gives
		// null, and Dictionary<,> fails the one-argument check.
		return t.IsAssignableFrom(typeof(List<>).MakeGenericType(e)) ? e : null;
	}

	/// <summary>The value at idx as a t: objects as they are, numbers converted, a table of elements
	/// as the array or list a t wants, else a Lua error.</summary>
	public static object GetNetObject(IntPtr L, int idx, Type t)
	{
		if (!Matches(L, idx, t))
			TypeError(L, idx, t.FullName);
		Type e = LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TTABLE && t != typeof(LuaTable) && t != typeof(object) ? ListElement(t) : null;
		if (e != null)
		{
			object[] items = GetArray<object>(L, idx, i => GetNetObject(L, i, e));
			IList list = t.IsArray ? Array.CreateInstance(e, items.Length) : (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
			for (int i = 0; i < items.Length; i++)
			{
				if (t.IsArray) list[i] = items[i];
				else list.Add(items[i]);
			}
			return list;
		}
		object o = GetLuaObject(L, idx);
		// When the number check (1051) is followed by this step, Convert.ChangeType rounds half to
		// even for integer types: 2.5 gives 2, 3.5 gives 4.
		if (o is double)
		{
			Type u = Nullable.GetUnderlyingType(t) ?? t;
			if (u.IsEnum)
				return Enum.ToObject(u, (long)(double)o);
			if (u != typeof(object))
				return Convert.ChangeType(o, u);
		}
		if (o is string && t == typeof(LuaStringBuffer))
			return GetStringBuffer(L, idx);
		return o;
	}

	public static UnityEngine.Object GetUnityObject(IntPtr L, int idx, Type t)
	{
		return (UnityEngine.Object)GetNetObject(L, idx, t);
	}

	/// <summary>The object a method is called on; a nil or missing one is a Lua error.</summary>
	public static object GetNetObjectSelf(IntPtr L, int idx, string name)
	{
		object o = GetLuaObject(L, idx);
		if (o == null)
			LuaDLL.luaL_error(L, string.Format("object is nil or destroyed when calling a method of {0}", name));
		return o;
	}

	public static object GetUnityObjectSelf(IntPtr L, int idx, string name)
	{
		return GetNetObjectSelf(L, idx, name);
	}

	/// <summary>The project's PlayerId pushed as an object; typed dynamic as this runtime cannot name it.</summary>
	public static dynamic GetPlayerId(IntPtr L, int idx)
	{
		if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TUSERDATA)
			TypeError(L, idx, "PlayerId");
		return GetLuaObject(L, idx);
	}

	public static Type GetTypeObject(IntPtr L, int idx)
	{
		object o = GetLuaObject(L, idx);
		if (o is string)
			o = Type.GetType((string)o);
		if (!(o is Type))
			TypeError(L, idx, "Type");
		return (Type)o;
	}

	/// <summary>The value at idx turned into a t[] (a table of values, or a userdata of the array).</summary>
	static T[] GetArray<T>(IntPtr L, int idx, Func<int, T> get)
	{
		LuaTypes lt = LuaDLL.lua_type(L, idx);
		if (lt == LuaTypes.LUA_TNIL)
			return null;
		if (lt == LuaTypes.LUA_TUSERDATA)
		{
			object o = GetLuaObject(L, idx);
			if (o is T[])
				return (T[])o;
			TypeError(L, idx, typeof(T).Name + "[]");
		}
		if (lt != LuaTypes.LUA_TTABLE)
			TypeError(L, idx, "table");
		LuaDLL.lua_pushvalue(L, idx);
		int n = LuaDLL.lua_objlen(L, -1);
		T[] a = new T[n];
		for (int i = 0; i < n; i++)
		{
			LuaDLL.lua_rawgeti(L, -1, i + 1);
			a[i] = get(LuaDLL.lua_gettop(L));
			LuaDLL.lua_pop(L, 1);
		}
		LuaDLL.lua_pop(L, 1);
		return a;
	}

	public static T[] GetArrayObject<T>(IntPtr L, int idx)
	{
		return GetArray<T>(L, idx, i => (T)GetNetObject(L, i, typeof(T)));
	}

	public static T[] GetArrayNumber<T>(IntPtr L, int idx)
	{
		return GetArray<T>(L, idx, i => (T)Convert.ChangeType(GetNumber(L, i), typeof(T)));
	}

	public static string[] GetArrayString(IntPtr L, int idx)
	{
		return GetArray<string>(L, idx, i => GetLuaString(L, i));
	}

	public static object[] GetParamsObject(IntPtr L, int start, int count)
	{
		return GetParamsObject<object>(L, start, count);
	}

	public static T[] GetParamsObject<T>(IntPtr L, int start, int count)
	{
		// A negative count gives an empty array, not an exception.
		T[] a = new T[Math.Max(count, 0)];
		for (int i = 0; i < a.Length; i++)
			a[i] = (T)GetNetObject(L, start + i, typeof(T));
		return a;
	}

	public static string[] GetParamsString(IntPtr L, int start, int count)
	{
		string[] a = new string[Math.Max(count, 0)];
		for (int i = 0; i < a.Length; i++)
			a[i] = GetLuaString(L, start + i);
		return a;
	}

	/// <summary>Puts a changed copy of a value-type object back in place of the one its userdata maps to.</summary>
	public static void SetValueObject(IntPtr L, int idx, object o)
	{
		ObjectTranslator translator = ObjectTranslator.FromState(L);
		int index = LuaDLL.luanet_rawnetobj(L, idx);
		object old;
		if (index >= 0 && translator.objects.TryGetValue(index, out old))
		{
			// Both maps change together: the old copy leaves the back map, so it no longer finds
			// this index, and the new one maps to it.
			translator.objectsBackMap.Remove(old);
			translator.objects[index] = o;
			translator.objectsBackMap[o] = index;
		}
	}

	/// <summary>Everything above oldTop, as C# values (null when there is nothing).</summary>
	public static object[] PopValues(IntPtr L, int oldTop)
	{
		int top = LuaDLL.lua_gettop(L);
		if (top <= oldTop)
			return null;
		object[] ret = new object[top - oldTop];
		for (int i = oldTop + 1; i <= top; i++)
			ret[i - oldTop - 1] = GetLuaObject(L, i);
		LuaDLL.lua_settop(L, oldTop);
		return ret;
	}

	// ---- to Lua ----

	public static void Push(IntPtr L, object o) { PushVarObject(L, o); }
	public static void Push(IntPtr L, bool b) { LuaDLL.lua_pushboolean(L, b); }
	public static void Push(IntPtr L, int n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, uint n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, short n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, ushort n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, byte n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, sbyte n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, char n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, float n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, double n) { LuaDLL.lua_pushnumber(L, n); }
	/// <summary>
	/// Through luaL_pushi64, which pushes the nearest double, so magnitudes beyond 2^53 can come
	/// back changed.
	/// </summary>
	public static void Push(IntPtr L, long n) { LuaDLL.luaL_pushi64(L, n); }
	public static void Push(IntPtr L, ulong n) { LuaDLL.lua_pushnumber(L, n); }
	public static void Push(IntPtr L, string s) { LuaDLL.lua_pushstring(L, s); }
	public static void Push(IntPtr L, Type t) { PushObject(L, t); }
	public static void Push(IntPtr L, Enum e) { PushObject(L, e); }
	public static void Push(IntPtr L, IntPtr p) { LuaDLL.lua_pushlightuserdata(L, p); }
	public static void Push(IntPtr L, LuaCSFunction f) { LuaDLL.lua_pushstdcallcfunction(L, f); }
	public static void Push(IntPtr L, LuaStringBuffer b) { PushVarObject(L, b); }
	public static void Push(IntPtr L, LuaFunction f) { PushVarObject(L, f); }
	public static void Push(IntPtr L, LuaTable t) { PushVarObject(L, t); }

	/// <summary>Numbers, booleans and strings as Lua values, Lua references as what they name, the rest as objects.</summary>
	public static void PushVarObject(IntPtr L, object o)
	{
		if (o == null)
			LuaDLL.lua_pushnil(L);
		else if (o is bool)
			LuaDLL.lua_pushboolean(L, (bool)o);
		else if (o is string)
			LuaDLL.lua_pushstring(L, (string)o);
		else if (o is LuaBase)
			((LuaBase)o).push(L);
		else if (o is LuaStringBuffer)
			LuaDLL.lua_pushlstring(L, ((LuaStringBuffer)o).buffer, ((LuaStringBuffer)o).buffer.Length);
		else if (o is LuaCSFunction)
			LuaDLL.lua_pushstdcallcfunction(L, (LuaCSFunction)o);
		else if (o is ILuaFunctionParam)
			PushVarObject(L, o.GetType().GetField("value").GetValue(o));
		else if (o is IntPtr)
			LuaDLL.lua_pushlightuserdata(L, (IntPtr)o);
		else if (o.GetType().IsPrimitive || o is decimal)
			LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
		else
			PushObject(L, o);
	}

	public static void PushObject(IntPtr L, object o)
	{
		if (o == null)
			LuaDLL.lua_pushnil(L);
		else
			ObjectTranslator.FromState(L).Push(L, o);
	}

	public static void PushValue(IntPtr L, object o)
	{
		PushObject(L, o);
	}

	/// <summary>A Lua table 1..n of the elements.</summary>
	public static void PushList(IntPtr L, IEnumerable list)
	{
		if (list == null)
		{
			LuaDLL.lua_pushnil(L);
			return;
		}
		LuaDLL.lua_newtable(L);
		int i = 0;
		foreach (object o in list)
		{
			PushVarObject(L, o);
			LuaDLL.lua_rawseti(L, -2, ++i);
		}
	}

	public static void PushList<T>(IntPtr L, IEnumerable<T> list)
	{
		PushList(L, (IEnumerable)list);
	}

	public static void PushList<TList, T>(IntPtr L, TList list) where TList : IEnumerable<T>
	{
		PushList(L, (IEnumerable)list);
	}

	public static void PushArray(IntPtr L, Array a)
	{
		PushList(L, a);
	}

	public static void PushDictionary(IntPtr L, IDictionary d)
	{
		if (d == null)
		{
			LuaDLL.lua_pushnil(L);
			return;
		}
		LuaDLL.lua_newtable(L);
		foreach (DictionaryEntry e in d)
		{
			PushVarObject(L, e.Key);
			PushVarObject(L, e.Value);
			LuaDLL.lua_rawset(L, -3);
		}
	}

	// ---- C# delegates handed to Lua as functions ----

	static LuaCSFunction Returning(Func<IntPtr, object> call)
	{
		return (IntPtr L) =>
		{
			// Always one result; a null return reaches Lua as nil.
			object r = call(L);
			PushVarObject(L, r);
			return 1;
		};
	}

	public static LuaCSFunction CreateLuaCSFunction(Action f)
	{
		return (IntPtr L) => { f(); return 0; };
	}

	public static LuaCSFunction CreateLuaCSFunction<T1>(Action<T1> f)
	{
		return (IntPtr L) => { f((T1)GetNetObject(L, 1, typeof(T1))); return 0; };
	}

	public static LuaCSFunction CreateLuaCSFunction<T1, T2>(Action<T1, T2> f)
	{
		return (IntPtr L) => { f((T1)GetNetObject(L, 1, typeof(T1)), (T2)GetNetObject(L, 2, typeof(T2))); return 0; };
	}

	public static LuaCSFunction CreateLuaCSFunction<T1, T2, T3>(Action<T1, T2, T3> f)
	{
		return (IntPtr L) => { f((T1)GetNetObject(L, 1, typeof(T1)), (T2)GetNetObject(L, 2, typeof(T2)), (T3)GetNetObject(L, 3, typeof(T3))); return 0; };
	}

	public static LuaCSFunction CreateLuaCSFunction<R>(Func<R> f)
	{
		return Returning(L => f());
	}

	public static LuaCSFunction CreateLuaCSFunction<T1, R>(Func<T1, R> f)
	{
		return Returning(L => f((T1)GetNetObject(L, 1, typeof(T1))));
	}

	public static LuaCSFunction CreateLuaCSFunction<T1, T2, R>(Func<T1, T2, R> f)
	{
		return Returning(L => f((T1)GetNetObject(L, 1, typeof(T1)), (T2)GetNetObject(L, 2, typeof(T2))));
	}

	public static LuaCSFunction CreateLuaCSFunction<T1, T2, T3, R>(Func<T1, T2, T3, R> f)
	{
		return Returning(L => f((T1)GetNetObject(L, 1, typeof(T1)), (T2)GetNetObject(L, 2, typeof(T2)), (T3)GetNetObject(L, 3, typeof(T3))));
	}
}
