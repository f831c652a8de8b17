// Stand-in for the uLua runtime's LuaScriptMgr: reading the engine's value types from Lua (an
// object pushed from C#, or a table of its named numbers).
using System;
using LuaInterface;
using UnityEngine;

public partial class LuaScriptMgr
{
	static T GetValue<T>(IntPtr L, int idx, string[] names, Func<float[], T> make)
	{
		if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TTABLE)
		{
			float[] v = new float[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				LuaDLL.lua_getfield(L, idx, names[i]);
				// A missing or non-number field reads as 0, as Lua 5.1's lua_tonumber gives; {x=1}
				// read as a Vector3 gives (1, 0, 0).
				v[i] = (float)LuaDLL.lua_tonumber(L, -1);
				LuaDLL.lua_pop(L, 1);
			}
			return make(v);
		}
		return (T)GetNetObject(L, idx, typeof(T));
	}

	static readonly string[] xy = { "x", "y" };
	static readonly string[] xyz = { "x", "y", "z" };
	static readonly string[] xyzw = { "x", "y", "z", "w" };
	static readonly string[] rgba = { "r", "g", "b", "a" };

	public static Vector2 GetVector2(IntPtr L, int idx)
	{
		return GetValue(L, idx, xy, v => new Vector2(v[0], v[1]));
	}

	public static Vector3 GetVector3(IntPtr L, int idx)
	{
		return GetValue(L, idx, xyz, v => new Vector3(v[0], v[1], v[2]));
	}

	public static Vector4 GetVector4(IntPtr L, int idx)
	{
		return GetValue(L, idx, xyzw, v => new Vector4(v[0], v[1], v[2], v[3]));
	}

	public static Quaternion GetQuaternion(IntPtr L, int idx)
	{
		return GetValue(L, idx, xyzw, v => new Quaternion(v[0], v[1], v[2], v[3]));
	}

	public static Color GetColor(IntPtr L, int idx)
	{
		return GetValue(L, idx, rgba, v => new Color(v[0], v[1], v[2], v[3]));
	}

	public static Bounds GetBounds(IntPtr L, int idx)
	{
		return (Bounds)GetNetObject(L, idx, typeof(Bounds));
	}
}
