// Stand-in for the uLua runtime's references to Lua values (LuaFunction, LuaTable), its string
// buffer, its exception and the attributes the code names.
using System;
using System.Collections;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaScriptException : Exception
	{
		public readonly string source;

		public LuaScriptException(string message, string source) : base(message)
		{
			this.source = source;
		}
	}

	/// <summary>A Lua string read as its bytes.</summary>
	public class LuaStringBuffer
	{
		public byte[] buffer;

		public LuaStringBuffer(byte[] buffer)
		{
			this.buffer = buffer;
		}
	}

	/// <summary>A reference (in the registry) to a Lua value, released by Dispose.</summary>
	public abstract class LuaBase : IDisposable
	{
		protected IntPtr L;
		protected int reference;

		protected LuaBase(IntPtr L, int reference)
		{
			this.L = L;
			this.reference = reference;
		}

		public IntPtr GetLuaState()
		{
			return L;
		}

		internal void push(IntPtr L1)
		{
			LuaDLL.lua_getref(L1, reference);
		}

		public void Release()
		{
			Dispose();
		}

		/// <summary>Two references are equal when they hold the same Lua value, as uLua's LuaBase compares them.</summary>
		public override bool Equals(object o)
		{
			LuaBase other = o as LuaBase;
			if (other == null)
				return false;
			int top = LuaDLL.lua_gettop(L);
			LuaDLL.lua_getref(L, reference);
			LuaDLL.lua_getref(L, other.reference);
			bool equal = LuaDLL.lua_rawequal(L, -1, -2) != 0;
			LuaDLL.lua_settop(L, top);
			return equal;
		}

		public override int GetHashCode()
		{
			LuaDLL.lua_getref(L, reference);
			int hash = LuaDLL.lua_topointer(L, -1).GetHashCode();
			LuaDLL.lua_pop(L, 1);
			return hash;
		}

		public void Dispose()
		{
			if (reference != 0 && ObjectTranslator.IsOpen(L))
			{
				LuaDLL.lua_unref(L, reference);
				reference = 0;
			}
		}
	}

	public class LuaFunction : LuaBase
	{
		public LuaFunction(int reference, IntPtr L) : base(L, reference)
		{
		}

		/// <summary>Remembers the stack top and pushes the function; push the arguments, then PCall.</summary>
		public int BeginPCall()
		{
			int top = LuaDLL.lua_gettop(L);
			push(L);
			return top;
		}

		/// <summary>Calls with the count of arguments pushed since BeginPCall; a Lua error throws.</summary>
		public bool PCall(int oldTop, int args)
		{
			if (LuaDLL.lua_pcall(L, args, LuaDLL.LUA_MULTRET, 0) != 0)
			{
				string msg = LuaDLL.lua_tostring(L, -1);
				LuaDLL.lua_settop(L, oldTop);
				throw new LuaScriptException(msg, "");
			}
			return true;
		}

		public object[] PopValues(int oldTop)
		{
			return LuaScriptMgr.PopValues(L, oldTop);
		}

		public void EndPCall(int oldTop)
		{
			LuaDLL.lua_settop(L, oldTop);
		}

		/// <summary>The values the function returns, or null when it returns none.</summary>
		public object[] Call(params object[] args)
		{
			int top = BeginPCall();
			int n = args != null ? args.Length : 0;
			for (int i = 0; i < n; i++)
				LuaScriptMgr.PushVarObject(L, args[i]);
			PCall(top, n);
			object[] ret = PopValues(top);
			EndPCall(top);
			return ret;
		}

		public object CallAndReturnObject(params object[] args)
		{
			object[] ret = Call(args);
			return ret != null && ret.Length > 0 ? ret[0] : null;
		}

		public double CallAndReturnNumber(params object[] args)
		{
			object o = CallAndReturnObject(args);
			return o is double ? (double)o : 0;
		}

		public bool CallAndReturnBoolean(params object[] args)
		{
			object o = CallAndReturnObject(args);
			return o is bool ? (bool)o : false;
		}

		public long CallAndReturnInt64(params object[] args)
		{
			object o = CallAndReturnObject(args);
			return o is double ? (long)(double)o : 0;
		}

		public ulong CallAndReturnUInt64(params object[] args)
		{
			object o = CallAndReturnObject(args);
			return o is double ? (ulong)(double)o : 0;
		}
	}

	public class LuaTable : LuaBase, IEnumerable
	{
		public LuaTable(int reference, IntPtr L) : base(L, reference)
		{
		}

		public object this[string field]
		{
			get { return Get(field); }
			set { Set(field, value); }
		}

		public object this[object field]
		{
			get { return Get(field); }
			set { Set(field, value); }
		}

		// Through Lua functions called in protected mode, as __index and __newindex may raise errors.
		object Get(object key)
		{
			int top = LuaDLL.lua_gettop(L);
			LuaDLL.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, LuaDLL.GetTable);
			push(L);
			LuaScriptMgr.PushVarObject(L, key);
			LuaDLL.lua_call(L, 2, 1);
			object o = LuaScriptMgr.GetVarObject(L, -1);
			LuaDLL.lua_settop(L, top);
			return o;
		}

		void Set(object key, object value)
		{
			int top = LuaDLL.lua_gettop(L);
			LuaDLL.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, LuaDLL.SetTable);
			push(L);
			LuaScriptMgr.PushVarObject(L, key);
			LuaScriptMgr.PushVarObject(L, value);
			LuaDLL.lua_call(L, 3, 0);
			LuaDLL.lua_settop(L, top);
		}

		public int Count
		{
			get { return ToDictionary().Count; }
		}

		public Dictionary<object, object> ToDictionary()
		{
			Dictionary<object, object> d = new Dictionary<object, object>();
			int top = LuaDLL.lua_gettop(L);
			push(L);
			LuaDLL.lua_pushnil(L);
			while (LuaDLL.lua_next(L, -2) != 0)
			{
				d[LuaScriptMgr.GetVarObject(L, -2)] = LuaScriptMgr.GetVarObject(L, -1);
				LuaDLL.lua_pop(L, 1);
			}
			LuaDLL.lua_settop(L, top);
			return d;
		}

		public ICollection Keys
		{
			get { return ToDictionary().Keys; }
		}

		public ICollection Values
		{
			get { return ToDictionary().Values; }
		}

		/// <summary>The array part, 1 to n, in order.</summary>
		public object[] ToArray()
		{
			push(L);
			int n = LuaDLL.lua_objlen(L, -1);
			object[] a = new object[n];
			for (int i = 0; i < n; i++)
			{
				LuaDLL.lua_rawgeti(L, -1, i + 1);
				a[i] = LuaScriptMgr.GetVarObject(L, -1);
				LuaDLL.lua_pop(L, 1);
			}
			LuaDLL.lua_pop(L, 1);
			return a;
		}

		public IEnumerator GetEnumerator()
		{
			return ToDictionary().GetEnumerator();
		}
	}

	/// <summary>Marks a class or member the wrapper generator leaves out of Lua.</summary>
	public class NoToLuaAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t)
		{
		}
	}
}

// The types the code names without a namespace: the marks it puts on its classes and members for
// the wrapper and config generators, and the holder of a Lua call argument.
/// <summary>A holder of one argument for a Lua call (its field value); the value itself goes to Lua.</summary>
public interface ILuaFunctionParam
{
}

/// <summary>The same mark as LuaInterface.NoToLuaAttribute, for files that name it without the namespace.</summary>
public class NoToLuaAttribute : LuaInterface.NoToLuaAttribute
{
}

public class DoNotToLuaAttribute : Attribute
{
}

public class AutoLuaApiAttribute : Attribute
{
}

public class LuaConfAttribute : Attribute
{
	public bool value;

	public LuaConfAttribute(bool value)
	{
		this.value = value;
	}
}

public class NoMacroSwitchAttribute : Attribute
{
}
