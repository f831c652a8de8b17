// Stand-in for the uLua runtime's LuaDLL: P/Invoke into Debian's liblua5.1 (Lua 5.1 C API), plus the
// few luanet_/tolua_/luaL_pushi64 helpers the native library lacks, written in C# over that API.
// A Lua error must not unwind through managed frames, so luaL_error throws a LuaScriptException
// that the function pushed by lua_pushstdcallcfunction turns into a Lua error on the Lua side.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
	public class LuaIndexes
	{
		public static int LUA_REGISTRYINDEX = -10000;
		public static int LUA_GLOBALSINDEX = -10002;
	}

	public class LuaDLL
	{
		const string LUADLL = "liblua5.1.so.0";
		public const int LUA_MULTRET = -1;

		[DllImport(LUADLL)] public static extern IntPtr luaL_newstate();
		[DllImport(LUADLL)] public static extern void luaL_openlibs(IntPtr L);
		[DllImport(LUADLL)] public static extern void lua_close(IntPtr L);
		[DllImport(LUADLL)] public static extern int lua_gettop(IntPtr L);
		[DllImport(LUADLL)] public static extern void lua_settop(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_pushvalue(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_remove(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_insert(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern LuaTypes lua_type(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern double lua_tonumber(IntPtr L, int idx);
		[DllImport(LUADLL, EntryPoint = "lua_toboolean")] static extern int lua_tobool(IntPtr L, int idx);
		[DllImport(LUADLL)] static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
		[DllImport(LUADLL)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern int lua_objlen(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern int lua_rawequal(IntPtr L, int idx1, int idx2);
		[DllImport(LUADLL)] public static extern IntPtr lua_topointer(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_pushnil(IntPtr L);
		[DllImport(LUADLL)] public static extern void lua_pushnumber(IntPtr L, double n);
		[DllImport(LUADLL, EntryPoint = "lua_pushinteger")] static extern void lua_pushint(IntPtr L, IntPtr n);
		[DllImport(LUADLL)] static extern void lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
		[DllImport(LUADLL, EntryPoint = "lua_pushboolean")] static extern void lua_pushbool(IntPtr L, int b);
		[DllImport(LUADLL)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
		[DllImport(LUADLL)] static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
		[DllImport(LUADLL)] public static extern void lua_getfield(IntPtr L, int idx, string k);
		[DllImport(LUADLL)] public static extern void lua_rawget(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_rawgeti(IntPtr L, int idx, int n);
		[DllImport(LUADLL)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
		[DllImport(LUADLL)] public static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
		[DllImport(LUADLL)] public static extern int lua_getmetatable(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_settable(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_setfield(IntPtr L, int idx, string k);
		[DllImport(LUADLL)] public static extern void lua_rawset(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern void lua_rawseti(IntPtr L, int idx, int n);
		[DllImport(LUADLL)] public static extern int lua_setmetatable(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
		[DllImport(LUADLL)] public static extern int lua_gc(IntPtr L, LuaGCOptions what, int data);
		[DllImport(LUADLL)] public static extern int lua_next(IntPtr L, int idx);
		[DllImport(LUADLL)] public static extern int luaL_newmetatable(IntPtr L, string name);
		[DllImport(LUADLL)] public static extern int luaL_ref(IntPtr L, int t);
		[DllImport(LUADLL)] public static extern void luaL_unref(IntPtr L, int t, int r);
		[DllImport(LUADLL)] static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr sz, string name);
		[DllImport(LUADLL)] static extern void luaL_where(IntPtr L, int lvl);

		public static bool lua_toboolean(IntPtr L, int idx) { return lua_tobool(L, idx) != 0; }
		public static void lua_pushboolean(IntPtr L, bool b) { lua_pushbool(L, b ? 1 : 0); }
		public static void lua_pushinteger(IntPtr L, int n) { lua_pushint(L, (IntPtr)n); }
		public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
		public static void lua_newtable(IntPtr L) { lua_createtable(L, 0, 0); }
		public static bool lua_isnil(IntPtr L, int idx) { return lua_type(L, idx) == LuaTypes.LUA_TNIL; }
		public static void lua_getglobal(IntPtr L, string name) { lua_getfield(L, LuaIndexes.LUA_GLOBALSINDEX, name); }
		public static void lua_setglobal(IntPtr L, string name) { lua_setfield(L, LuaIndexes.LUA_GLOBALSINDEX, name); }
		public static void luaL_getmetatable(IntPtr L, string name) { lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, name); }
		public static void lua_getref(IntPtr L, int reference) { lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference); }
		public static void lua_unref(IntPtr L, int reference) { luaL_unref(L, LuaIndexes.LUA_REGISTRYINDEX, reference); }

		public static void lua_pushstring(IntPtr L, string s)
		{
			if (s == null)
			{
				lua_pushnil(L);
				return;
			}
			byte[] b = Encoding.UTF8.GetBytes(s);
			lua_pushlstring(L, b, (UIntPtr)b.Length);
		}

		public static void lua_pushlstring(IntPtr L, byte[] b, int len)
		{
			lua_pushlstring(L, b, (UIntPtr)len);
		}

		public static byte[] lua_tobytes(IntPtr L, int idx)
		{
			UIntPtr len;
			IntPtr p = lua_tolstring(L, idx, out len);
			if (p == IntPtr.Zero)
				return null;
			byte[] b = new byte[(int)len];
			Marshal.Copy(p, b, 0, b.Length);
			return b;
		}

		public static string lua_tostring(IntPtr L, int idx)
		{
			byte[] b = lua_tobytes(L, idx);
			return b == null ? null : Encoding.UTF8.GetString(b);
		}

		public static int luaL_loadbuffer(IntPtr L, byte[] buff, int size, string name)
		{
			return luaL_loadbuffer(L, buff, (UIntPtr)size, name);
		}

		public static int luaL_dostring(IntPtr L, string chunk)
		{
			byte[] b = Encoding.UTF8.GetBytes(chunk);
			int r = luaL_loadbuffer(L, b, b.Length, chunk);
			return r != 0 ? r : lua_pcall(L, 0, LUA_MULTRET, 0);
		}

		/// <summary>
		/// Calls without protection in Lua's own terms: a Lua error comes back to the C# caller as a
		/// LuaScriptException (it cannot unwind through managed frames).
		/// </summary>
		public static void lua_call(IntPtr L, int nargs, int nresults)
		{
			if (lua_pcall(L, nargs, nresults, 0) != 0)
			{
				string msg = lua_tostring(L, -1);
				lua_pop(L, 1);
				throw new LuaScriptException(msg, null);
			}
		}

		/// <summary>
		/// The message gets the position of the script line that made the call (level 2: level 1 is the
		/// guard function around the C function), then the error is raised (see the file's head).
		/// </summary>
		public static int luaL_error(IntPtr L, string message)
		{
			luaL_where(L, 2);
			string where = lua_tostring(L, -1);
			lua_pop(L, 1);
			throw new LuaScriptException(where + message, null);
		}

		// C functions pushed to Lua stay alive as long as the process: Lua may call them at any time.
		static readonly Dictionary<LuaCSFunction, LuaCSFunction> thunks = new Dictionary<LuaCSFunction, LuaCSFunction>();

		/// <summary>
		/// Pushes fn as a Lua function. Its errors (luaL_error, any C# exception) come back from the C
		/// side as a marker and a message, and the guard function wrapping it raises them in Lua.
		/// </summary>
		public static void lua_pushstdcallcfunction(IntPtr L, LuaCSFunction fn, int n = 0)
		{
			LuaCSFunction thunk;
			lock (thunks)
			{
				if (!thunks.TryGetValue(fn, out thunk))
				{
					thunk = (IntPtr L1) =>
					{
						try
						{
							return fn(L1);
						}
						catch (Exception e)
						{
							lua_getfield(L1, LuaIndexes.LUA_REGISTRYINDEX, ErrorMarker);
							lua_pushstring(L1, e is LuaScriptException ? e.Message : e.GetType().Name + ": " + e.Message);
							return 2;
						}
					};
					thunks[fn] = thunk;
				}
			}
			IntPtr p = Marshal.GetFunctionPointerForDelegate(thunk);
			lua_pushcclosure(L, p, n);
			lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, GuardFactory);
			lua_insert(L, -2);
			lua_call(L, 1, 1);
		}

		internal const string ErrorMarker = "luanet_errormarker";
		internal const string GuardFactory = "luanet_guard";
		internal const string GetTable = "luanet_gettable";
		internal const string SetTable = "luanet_settable";

		/// <summary>Sets up in a new state what lua_pushstdcallcfunction and the luanet_ helpers rely on.</summary>
		internal static void luanet_openlib(IntPtr L)
		{
			lua_newtable(L);
			lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, ErrorMarker);
			byte[] chunk = Encoding.UTF8.GetBytes(@"
				local marker, error, select = ...
				local function check(...)
					if (...) == marker then error((select(2, ...)), 0) end
					return ...
				end
				return function(f) return function(...) return check(f(...)) end end,
					function(t, k) return t[k] end,
					function(t, k, v) t[k] = v end");
			luaL_loadbuffer(L, chunk, chunk.Length, "luanet_guard");
			lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, ErrorMarker);
			lua_getglobal(L, "error");
			lua_getglobal(L, "select");
			lua_call(L, 3, 3);
			lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, SetTable);
			lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, GetTable);
			lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, GuardFactory);
		}

		/// <summary>t[name] = the value on the top (popped), t at idx below it, with no metamethod.</summary>
		internal static void luanet_rawsetfield(IntPtr L, int idx, string name)
		{
			lua_pushstring(L, name);
			lua_insert(L, -2);
			lua_rawset(L, idx - 1);
		}

		static readonly IntPtr tag = Marshal.AllocHGlobal(1);

		/// <summary>The light userdata key that marks a metatable as one of the runtime's class tables.</summary>
		public static IntPtr luanet_gettag()
		{
			return tag;
		}

		/// <summary>
		/// The object index a C# object's userdata holds (its metatable carries the tag), or -1 for any
		/// other value.
		/// </summary>
		public static int luanet_rawnetobj(IntPtr L, int idx)
		{
			if (lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || lua_getmetatable(L, idx) == 0)
				return -1;
			lua_pushlightuserdata(L, tag);
			lua_rawget(L, -2);
			bool ours = !lua_isnil(L, -1);
			lua_pop(L, 2);
			return ours ? Marshal.ReadInt32(lua_touserdata(L, idx)) : -1;
		}

		public static void luanet_newudata(IntPtr L, int index)
		{
			Marshal.WriteInt32(lua_newuserdata(L, (UIntPtr)4), index);
		}

		/// <summary>Pushes the userdata cached for index in the weak table reference, if it is still there.</summary>
		public static bool tolua_pushudata(IntPtr L, int reference, int index)
		{
			lua_getref(L, reference);
			lua_rawgeti(L, -1, index);
			lua_remove(L, -2);
			if (lua_isnil(L, -1))
			{
				lua_pop(L, 1);
				return false;
			}
			return true;
		}

		/// <summary>Lua 5.1 numbers are doubles; a 64-bit integer goes as the nearest one.</summary>
		public static void luaL_pushi64(IntPtr L, long n)
		{
			lua_pushnumber(L, (double)n);
		}
	}
}
