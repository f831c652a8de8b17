/*
 * Carries one value for a Lua event and pushes it onto a Lua stack. The static constructor runs
 * once for each T and chooses the push function. int, double, string, long and bool use their own
 * LuaDLL calls; any other type goes through PushObject. Instances come from ObjectPool in New and
 * go back in Dispose.
 */
using UnityEngine;
using System;
using LuaInterface;

namespace CALTAVIA.Game
{
	public class MarshalEvent<T> : MarshalEvent
	{
		public T value;

		private static Action<IntPtr, T> push;
		static MarshalEvent()
		{
			if (typeof(T) == typeof(int))
			{
				// The cast through object is needed because Action<IntPtr,int> cannot be cast
				// straight to Action<IntPtr,T>. Here T is int, so it succeeds at run time.
				push = (Action<IntPtr, T>)(object)new Action<IntPtr, int>(LuaDLL.lua_pushinteger);
			}
			else if (typeof(T) == typeof(double))
			{
				push = (Action<IntPtr, T>)(object)new Action<IntPtr, double>(LuaDLL.lua_pushnumber);
			}
			else if (typeof(T) == typeof(string))
			{
				push = (Action<IntPtr, T>)(object)new Action<IntPtr, string>(LuaDLL.lua_pushstring);
			}
			else if (typeof(T) == typeof(long))
			{
				push = (Action<IntPtr, T>)(object)new Action<IntPtr, long>(LuaDLL.luaL_pushi64);
			}
			else if (typeof(T) == typeof(bool))
			{
				push = (Action<IntPtr, T>)(object)new Action<IntPtr, bool>(LuaDLL.lua_pushboolean);
			}
			else
			{
				push = PushObject();
			}
		}

		static Action<IntPtr, T> PushObject()
		{
			return delegate(IntPtr L, T val)
			{
				var obj = val as object;
				// The MarshalEvent.Empty sentinel is pushed as a new empty table rather than as an
				// object.
				if (obj == MarshalEvent.Empty)
				{
					LuaDLL.lua_newtable(L);
				}
				else
				{
					LuaScriptMgr.PushVarObject(L, obj);
				}
			};
		}

		public override void Push(IntPtr L)
		{
			if (push != null)
				push(L, value);
		}


		public static MarshalEvent<T> New(LANRAREL.Common.MarshalData data, string fieldname, T value, LANRAREL.Common.OctetsStream os = null)
		{
			// Pooled instances are reused, so every field a push relies on is set here, including
			// resetting tryCount to 0.
			var ret = ObjectPool<MarshalEvent<T>>.Alloc();
			ret.data = data;
			ret.fieldname = fieldname;
			ret.value = value;
			ret.os = os;
			ret.tryCount = 0;
			return ret;
		}


		public override void Dispose()
		{
			data = null;
			fieldname = null;
			value = default(T);
			ObjectPool<MarshalEvent<T>>.Dealloc(this);
		}
	}
}
