// Stand-in for the uLua runtime's LuaState and ObjectTranslator: one Lua 5.1 state from liblua5.1,
// the loader hook for scripts, and the table of C# objects pushed to Lua as userdata (a C# delegate
// among them is called from Lua as a function, through __call).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Text;

namespace LuaInterface
{
	public class LuaState : IDisposable
	{
		public IntPtr L;
		internal ReadLuaFile loader;

		public LuaState()
		{
			L = LuaDLL.luaL_newstate();
			LuaDLL.luaL_openlibs(L);
			LuaDLL.luanet_openlib(L);
			new ObjectTranslator(this);
			// require finds the scripts through the loader too.
			LuaDLL.lua_getglobal(L, "package");
			LuaDLL.lua_getfield(L, -1, "loaders");
			LuaDLL.lua_pushstdcallcfunction(L, loadModule);
			LuaDLL.lua_rawseti(L, -2, LuaDLL.lua_objlen(L, -2) + 1);
			LuaDLL.lua_settop(L, 0);
		}

		static int loadModule(IntPtr L)
		{
			string name = LuaDLL.lua_tostring(L, 1);
			LuaState state = ObjectTranslator.FromState(L).state;
			string path;
			byte[] chunk = state.loader != null ? state.loader(name, out path) : null;
			if (chunk == null)
			{
				LuaDLL.lua_pushstring(L, "\n\tno chunk '" + name + "' in the loader");
				return 1;
			}
			state.Load(chunk, name);
			return 1;
		}

		void Load(byte[] chunk, string name)
		{
			if (LuaDLL.luaL_loadbuffer(L, chunk, chunk.Length, name) != 0)
			{
				string msg = LuaDLL.lua_tostring(L, -1);
				LuaDLL.lua_pop(L, 1);
				throw new LuaScriptException(msg, name);
			}
		}

		/// <summary>Runs the chunk and returns what it returns (null for nothing).</summary>
		public object[] DoBuffer(byte[] chunk, string name)
		{
			int top = LuaDLL.lua_gettop(L);
			Load(chunk, name);
			if (LuaDLL.lua_pcall(L, 0, LuaDLL.LUA_MULTRET, 0) != 0)
			{
				string msg = LuaDLL.lua_tostring(L, -1);
				LuaDLL.lua_settop(L, top);
				throw new LuaScriptException(msg, name);
			}
			return LuaScriptMgr.PopValues(L, top);
		}

		public object[] DoString(string chunk)
		{
			return DoBuffer(Encoding.UTF8.GetBytes(chunk), "chunk");
		}

		/// <summary>Runs the script the loader gives for fileName; nothing runs when it gives none.</summary>
		public object[] DoFile(string fileName)
		{
			string path;
			byte[] chunk = loader != null ? loader(fileName, out path) : null;
			return chunk != null ? DoBuffer(chunk, fileName) : null;
		}

		public object this[string fullPath]
		{
			get
			{
				LuaScriptMgr.PushPath(L, fullPath);
				object o = LuaScriptMgr.GetVarObject(L, -1);
				LuaDLL.lua_pop(L, 1);
				return o;
			}
		}

		/// <summary>The table at a dotted path ("_G.Config"); null when the path holds no table.</summary>
		public LuaTable GetTable(string fullPath)
		{
			return this[fullPath] as LuaTable;
		}

		public void Close()
		{
			if (L != IntPtr.Zero)
			{
				int id = ObjectTranslator.FromState(L).id;
				LuaDLL.lua_close(L);
				ObjectTranslator.states.TryRemove(id, out _);
				L = IntPtr.Zero;
			}
		}

		public void Dispose()
		{
			Close();
		}
	}

	/// <summary>
	/// C# objects pushed to Lua: each gets an index (even; an extending proxy takes the odd one after)
	/// held by a userdata, so the same object maps back to itself and to the same userdata while it
	/// lives in the weak table.
	/// </summary>
	public class ObjectTranslator
	{
		internal static readonly ConcurrentDictionary<int, ObjectTranslator> states = new ConcurrentDictionary<int, ObjectTranslator>();
		static int nextId;
		const string StateKey = "luanet_translator";

		internal readonly int id;
		internal readonly LuaState state;
		public readonly Dictionary<int, object> objects = new Dictionary<int, object>();
		public readonly Dictionary<object, int> objectsBackMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
		public int weakTableRef;
		int nextObj = 2;
		internal readonly Dictionary<Type, int> typeMeta = new Dictionary<Type, int>();
		internal readonly HashSet<Type> registered = new HashSet<Type>();
		internal readonly Dictionary<Type, string> libNames = new Dictionary<Type, string>();
		internal int defaultMeta;

		internal ObjectTranslator(LuaState state)
		{
			IntPtr L = state.L;
			this.state = state;
			id = System.Threading.Interlocked.Increment(ref nextId);
			states[id] = this;
			LuaDLL.lua_pushnumber(L, id);
			LuaDLL.lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, StateKey);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "v");
			LuaDLL.lua_setfield(L, -2, "__mode");
			LuaDLL.lua_setmetatable(L, -2);
			weakTableRef = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);

			// Class tables: a key holding a function is a method, one holding {getter, setter} a field;
			// lookups go up the metatables of the class tables (the base classes).
			LuaDLL.luaL_dostring(L, @"
				local rawget, rawset, getmetatable, type, error, tostring = rawget, rawset, getmetatable, type, error, tostring
				local function index(obj, key)
					local m = getmetatable(obj)
					while m do
						local v = rawget(m, key)
						if v ~= nil then
							if type(v) == 'table' then
								if v[1] then return v[1](obj) end
								error('field ' .. tostring(key) .. ' has no getter', 2)
							end
							return v
						end
						m = getmetatable(m)
					end
				end
				local function newindex(obj, key, value)
					local m = getmetatable(obj)
					while m do
						local v = rawget(m, key)
						if type(v) == 'table' then
							if v[2] then return v[2](obj, key, value) end
							error('field ' .. tostring(key) .. ' is read-only', 2)
						end
						m = getmetatable(m)
					end
					if type(obj) == 'table' then return rawset(obj, key, value) end
					error('field or property ' .. tostring(key) .. ' does not exist', 2)
				end
				return index, newindex");
			LuaDLL.lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, "luanet_newindex");
			LuaDLL.lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, "luanet_index");
			LuaDLL.lua_newtable(L);
			SetMetamethods(L);
			defaultMeta = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
		}

		internal static bool IsOpen(IntPtr L)
		{
			foreach (ObjectTranslator t in states.Values)
			{
				if (t.state.L == L)
					return true;
			}
			return false;
		}

		public static ObjectTranslator FromState(IntPtr L)
		{
			LuaDLL.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, StateKey);
			int key = (int)LuaDLL.lua_tonumber(L, -1);
			LuaDLL.lua_pop(L, 1);
			return states[key];
		}

		/// <summary>Puts the runtime's metamethods into the class table on the top of the stack.</summary>
		internal void SetMetamethods(IntPtr L)
		{
			LuaDLL.lua_pushlightuserdata(L, LuaDLL.luanet_gettag());
			LuaDLL.lua_pushnumber(L, 1);
			LuaDLL.lua_rawset(L, -3);
			LuaDLL.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, "luanet_index");
			LuaDLL.luanet_rawsetfield(L, -2, "__index");
			LuaDLL.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, "luanet_newindex");
			LuaDLL.luanet_rawsetfield(L, -2, "__newindex");
			LuaDLL.lua_pushstdcallcfunction(L, collectObject);
			LuaDLL.luanet_rawsetfield(L, -2, "__gc");
			LuaDLL.lua_pushstdcallcfunction(L, toString);
			LuaDLL.luanet_rawsetfield(L, -2, "__tostring");
			LuaDLL.lua_pushstdcallcfunction(L, equals);
			LuaDLL.luanet_rawsetfield(L, -2, "__eq");
			LuaDLL.lua_pushstdcallcfunction(L, callDelegate);
			LuaDLL.luanet_rawsetfield(L, -2, "__call");
		}

		/// <summary>Pushes the class table of t, made empty on first use so a derived class can name it first.</summary>
		internal void PushTypeMeta(IntPtr L, Type t)
		{
			int reference;
			if (!typeMeta.TryGetValue(t, out reference))
			{
				LuaDLL.lua_newtable(L);
				LuaDLL.lua_pushvalue(L, -1);
				reference = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				typeMeta[t] = reference;
				return;
			}
			LuaDLL.lua_getref(L, reference);
		}

		public void Push(IntPtr L, object o)
		{
			int index;
			if (objectsBackMap.TryGetValue(o, out index))
			{
				if (!LuaDLL.tolua_pushudata(L, weakTableRef, index))
					PushNakedObject(L, o, index);
				return;
			}
			index = nextObj;
			nextObj += 2;
			objects[index] = o;
			objectsBackMap[o] = index;
			PushNakedObject(L, o, index);
		}

		/// <summary>A new userdata for index, with the class table of the nearest registered type of o.</summary>
		public void PushNakedObject(IntPtr L, object o, int index)
		{
			LuaDLL.luanet_newudata(L, index);
			Type t = o.GetType();
			while (t != null && !registered.Contains(t))
				t = t.BaseType;
			if (t != null)
				PushTypeMeta(L, t);
			else
				LuaDLL.lua_getref(L, defaultMeta);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_getref(L, weakTableRef);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_rawseti(L, -2, index);
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>The class table a wrapper registered for t (its statics), else the Type object.</summary>
		public void pushType(IntPtr L, Type t)
		{
			string libName;
			if (libNames.TryGetValue(t, out libName))
				LuaScriptMgr.PushPath(L, libName);
			else
				Push(L, t);
		}

		public object GetObject(IntPtr L, int idx)
		{
			int index = LuaDLL.luanet_rawnetobj(L, idx);
			object o;
			return index >= 0 && objects.TryGetValue(index, out o) ? o : null;
		}

		static int collectObject(IntPtr L)
		{
			int index = LuaDLL.luanet_rawnetobj(L, 1);
			ObjectTranslator translator = FromState(L);
			object o;
			// A userdata made again for a live object keeps its entry.
			if (index >= 0 && translator.objects.TryGetValue(index, out o) && !LuaDLL.tolua_pushudata(L, translator.weakTableRef, index))
			{
				translator.objects.Remove(index);
				translator.objectsBackMap.Remove(o);
			}
			return 0;
		}

		static int toString(IntPtr L)
		{
			object o = FromState(L).GetObject(L, 1);
			LuaDLL.lua_pushstring(L, o != null ? o.ToString() : "null");
			return 1;
		}

		/// <summary>
		/// obj(...) where obj is a C# delegate: the arguments go in as its parameters' types, its
		/// result (if any) comes back.
		/// </summary>
		static int callDelegate(IntPtr L)
		{
			Delegate d = FromState(L).GetObject(L, 1) as Delegate;
			if (d == null)
				LuaDLL.luaL_error(L, "attempt to call a C# object that is not a delegate");
			MethodInfo invoke = d.GetType().GetMethod("Invoke");
			ParameterInfo[] ps = invoke.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				args[i] = LuaScriptMgr.GetNetObject(L, i + 2, ps[i].ParameterType);
			object r = null;
			try
			{
				r = d.DynamicInvoke(args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			if (invoke.ReturnType == typeof(void))
				return 0;
			LuaScriptMgr.PushVarObject(L, r);
			return 1;
		}

		static int equals(IntPtr L)
		{
			ObjectTranslator translator = FromState(L);
			object a = translator.GetObject(L, 1);
			object b = translator.GetObject(L, 2);
			LuaDLL.lua_pushboolean(L, a == null ? b == null : a.Equals(b));
			return 1;
		}
	}
}
