/*
 * Exposes the CALTAVIA.FFVector3 type to Lua scripts under the name "FF.FFVector3". Register hands
 * LuaScriptMgr a table of callable functions and a table of fields, and each entry is a static
 * callback that reads its arguments from the Lua stack at L. Each callback then calls the matching
 * FFVector3 member or operator, pushes the result, and returns the count of values it pushed. The
 * x/y/z setters and the instance Normalize change a local copy taken from stack slot 1, so they
 * must write it back with SetValueObject for Lua to see the change. The double-underscore entries
 * let Lua operators and tostring reach the C# operators.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FF_FFVector3Wrap
{
	/// <summary>
	/// Cached Type object that GetClassType pushes to Lua.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.FFVector3);

	public static void Register(IntPtr L)
	{
		// Names ending in a type signature, such as "__FFVector3_Single", let a script pick one
		// overload explicitly. The "__add", "__eq", "__unm" and similar entries are Lua
		// metamethods, so expressions like a + b, -a and a == b call the callbacks below.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToString", ToString),
			new LuaMethod("Equals", Lua_Equals),
			new LuaMethod("Dot", Lua_Dot),
			new LuaMethod("Cross", Lua_Cross),
			new LuaMethod("Lerp", Lua_Lerp),
			new LuaMethod("Normalize", Lua_Normalize),
			new LuaMethod("Magnitude", Lua_Magnitude),
			new LuaMethod("Distance", Lua_Distance),
			new LuaMethod("DistanceIgnoreY", Lua_DistanceIgnoreY),
			new LuaMethod("Angle", Lua_Angle),
			new LuaMethod("op_Equality__FFVector3_FFVector3", Lua_op_Equality__FFVector3_FFVector3),
			new LuaMethod("op_Multiply__FFVector3_Single", Lua_op_Multiply__FFVector3_Single),
			new LuaMethod("op_Multiply__Single_FFVector3", Lua_op_Multiply__Single_FFVector3),
			new LuaMethod("Normalize__FFVector3", Lua_Normalize__FFVector3),
			new LuaMethod("op_Equality__FFVector3_Vector3", Lua_op_Equality__FFVector3_Vector3),
			new LuaMethod("New", _CreateFF_FFVector3),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
			new LuaMethod("__add", Lua_Add),
			new LuaMethod("__sub", Lua_Sub),
			new LuaMethod("__mul", Lua_Mul),
			new LuaMethod("__div", Lua_Div),
			new LuaMethod("__eq", Lua_Eq),
			new LuaMethod("__unm", Lua_Neg),
		};
		// The constant vectors and the normalized, magnitude and sqrMagnitude entries have a null
		// setter, so Lua can read them but not assign them. Only x, y and z have both a getter and
		// a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("zero", get_zero, null),
			new LuaField("one", get_one, null),
			new LuaField("forward", get_forward, null),
			new LuaField("back", get_back, null),
			new LuaField("right", get_right, null),
			new LuaField("up", get_up, null),
			new LuaField("x", get_x, set_x),
			new LuaField("y", get_y, set_y),
			new LuaField("z", get_z, set_z),
			new LuaField("normalized", get_normalized, null),
			new LuaField("magnitude", get_magnitude, null),
			new LuaField("sqrMagnitude", get_sqrMagnitude, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.FFVector3", typeof(CALTAVIA.FFVector3), regs, fields, null);
	}

	/// <summary>
	/// Backs FF.FFVector3.New. With three numbers, for example New(1, 2, 3), each value is read as
	/// a Lua number and narrowed to float before the constructor runs. With no arguments it returns
	/// default(FFVector3). Any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_FFVector3(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.FFVector3 obj = new CALTAVIA.FFVector3(arg0,arg1,arg2);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 0)
		{
			LuaScriptMgr.PushValue(L, default(CALTAVIA.FFVector3));
			return 1;
		}
		else
		{
			// luaL_error reports the error back to the calling script instead of returning a
			// value.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FFVector3.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The constant getters ignore the stack and push the static value each time they are read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zero(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, CALTAVIA.FFVector3.zero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_one(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, CALTAVIA.FFVector3.one);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_forward(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, CALTAVIA.FFVector3.forward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_back(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, CALTAVIA.FFVector3.back);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_right(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, CALTAVIA.FFVector3.right);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_up(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, CALTAVIA.FFVector3.up);
		return 1;
	}

	/// <summary>
	/// Instance getters take the target from slot 1. If it is nil, NilTargetError reports the
	/// failure with the field name before any cast is attempted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "x");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		LuaScriptMgr.Push(L, obj.x);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "y");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		LuaScriptMgr.Push(L, obj.y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_z(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "z");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		LuaScriptMgr.Push(L, obj.z);
		return 1;
	}

	/// <summary>
	/// Pushes the type's normalized property and does not change the vector held in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_normalized(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "normalized");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		LuaScriptMgr.PushValue(L, obj.normalized);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_magnitude(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "magnitude");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		LuaScriptMgr.Push(L, obj.magnitude);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sqrMagnitude(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "sqrMagnitude");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		LuaScriptMgr.Push(L, obj.sqrMagnitude);
		return 1;
	}

	/// <summary>
	/// The value being assigned is read from stack index 3, after the target in slot 1 and the
	/// field key in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "x");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		// The Lua number is narrowed to float, so a value such as 0.1 is stored as the nearest
		// float rather than the exact double.
		obj.x = (float)LuaScriptMgr.GetNumber(L, 3);
		// Stores the changed vector back into slot 1. Without this, the assignment would change
		// only the local obj and Lua would keep the old component.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "y");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		obj.y = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_z(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "z");
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)o;
		obj.z = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Used as the __tostring metamethod. When slot 1 holds no object, as with the class table
	/// itself, it pushes a fixed label instead of raising an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: FF.FFVector3");
		}
		return 1;
	}

	/// <summary>
	/// This is the method-call form v:ToString(). It requires exactly one argument, and
	/// GetNetObjectSelf checks that this argument is an FF.FFVector3 target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFVector3");
		string ret = obj.ToString();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	/// <summary>
	/// Explicit equality between two FFVector3 values. Both arguments come through GetVarObject,
	/// and the result is whatever the type's == operator returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_op_Equality__FFVector3_FFVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetVarObject(L, 1);
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetVarObject(L, 2);
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Used as the __eq metamethod. The FFVector3-versus-LuaTable check runs first, and in that
	/// branch slot 2 is converted with GetVector3. The FFVector3-versus-FFVector3 check runs
	/// second. Any other pairing raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFVector3), typeof(LuaTable)))
		{
			CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetVarObject(L, 1);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			bool o = arg0 == arg1;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFVector3), typeof(CALTAVIA.FFVector3)))
		{
			CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetVarObject(L, 1);
			CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetVarObject(L, 2);
			bool o = arg0 == arg1;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FFVector3.op_Equality");
		}

		return 0;
	}

	/// <summary>
	/// Passes slot 2 untyped to FFVector3.Equals, so no type check happens here and the result
	/// depends entirely on that method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Equals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)LuaScriptMgr.GetVarObject(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.Equals(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Used as the __unm metamethod. It requires exactly one argument, and GetNetObject demands an
	/// FFVector3 in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Neg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 o = -arg0;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Used as __add. GetNetObject requires an FFVector3 in both slots, so a plain table or a
	/// number on either side is rejected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 o = arg0 + arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Used as __sub, with the same argument rules as Lua_Add. The order matters: slot 1 minus slot
	/// 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Sub(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 o = arg0 - arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Explicit vector-times-scalar overload. The scalar is narrowed to float before the C#
	/// operator runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_op_Multiply__FFVector3_Single(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.FFVector3 o = arg0 * arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Used as __mul. Lua passes the operands in the order written, so both 2 * v and v * 2 arrive
	/// here. The number-first check runs before the vector-first check. For example, 2 *
	/// FF.FFVector3.New(1, 0, 0) takes the first branch, while a vector times a vector matches
	/// neither branch and raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Mul(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(float), typeof(CALTAVIA.FFVector3)))
		{
			float arg0 = (float)LuaDLL.lua_tonumber(L, 1);
			CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.FFVector3 o = arg0 * arg1;
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFVector3), typeof(float)))
		{
			CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetLuaObject(L, 1);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.FFVector3 o = arg0 * arg1;
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FFVector3.op_Multiply");
		}

		return 0;
	}

	/// <summary>
	/// Explicit scalar-times-vector overload. It mirrors the first branch of Lua_Mul, but uses the
	/// checked GetNumber and GetNetObject readers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_op_Multiply__Single_FFVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 o = arg0 * arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Used as __div. Only vector / number is accepted, because slot 1 must be an FFVector3 and
	/// slot 2 is read as a number narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Div(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.FFVector3 o = arg0 / arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Static Dot, Cross, Distance, DistanceIgnoreY and Angle share one shape. Each checks the
	/// count, requires two FFVector3 arguments, and pushes the result. Float results go through
	/// Push and vector results go through PushValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Dot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float o = CALTAVIA.FFVector3.Dot(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Cross(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 o = CALTAVIA.FFVector3.Cross(arg0, arg1);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two vectors and a number. The number is narrowed to float and passed to FFVector3.Lerp
	/// unchanged, so any clamping is left to that method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Lerp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.FFVector3 o = CALTAVIA.FFVector3.Lerp(arg0, arg1, arg2);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Instance form v:Normalize(). It changes the target in place, writes it back to slot 1, and
	/// returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Normalize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFVector3 obj = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFVector3");
		obj.Normalize();
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Static form. It returns a normalized copy and does not write back to slot 1, so the argument
	/// keeps its original value in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Normalize__FFVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 o = CALTAVIA.FFVector3.Normalize(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Static counterpart of the magnitude field. It takes the vector as an argument instead of
	/// reading it from a field access.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Magnitude(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		float o = CALTAVIA.FFVector3.Magnitude(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Distance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float o = CALTAVIA.FFVector3.Distance(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_DistanceIgnoreY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float o = CALTAVIA.FFVector3.DistanceIgnoreY(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Angle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		float o = CALTAVIA.FFVector3.Angle(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Compares an FFVector3 with a Unity Vector3. Slot 2 is read through GetVector3, and the
	/// comparison uses the == operator defined for that mixed pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_op_Equality__FFVector3_Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetVarObject(L, 1);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
