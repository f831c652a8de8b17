/*
 * Exposes CALTAVIA.FFRotation1 to Lua as the library "FF.FFRotation1". It covers static factories,
 * conversions to vectors, Euler angles, quaternions, radians and degrees, and the operator
 * metamethods __mul, __eq, __unm and __tostring. LookAt and __mul accept several argument shapes
 * and choose an overload from the argument count and the runtime types. The entries with a suffix,
 * such as LookAt__FFVector3, bind a single overload directly. FFRotation1 and FF vector results
 * are pushed with PushValue, while numbers, strings and UnityEngine types are pushed with Push.
 */
using System;
using LuaInterface;

public class FF_FFRotation1Wrap
{
	public static void Register(IntPtr L)
	{
		// Dispatching names like LookAt sit beside suffixed names that pin one overload. Entries
		// starting with "__" become metamethods, so Lua operators such as r * v and -r route to
		// Lua_Mul and Lua_Neg.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Equals", new LuaCSFunction(Equals)),
			new LuaMethod("ToString", new LuaCSFunction(ToString)),
			new LuaMethod("LookAt", new LuaCSFunction(LookAt)),
			new LuaMethod("ToVector3", new LuaCSFunction(ToVector3)),
			new LuaMethod("LookFromTo", new LuaCSFunction(LookFromTo)),
			new LuaMethod("Euler", new LuaCSFunction(Euler)),
			new LuaMethod("ToEuler", new LuaCSFunction(ToEuler)),
			new LuaMethod("Quaternion", new LuaCSFunction(Quaternion)),
			new LuaMethod("ToQuaternion", new LuaCSFunction(ToQuaternion)),
			new LuaMethod("FromRadian", new LuaCSFunction(FromRadian)),
			new LuaMethod("ToRadian", new LuaCSFunction(ToRadian)),
			new LuaMethod("FromDegree", new LuaCSFunction(FromDegree)),
			new LuaMethod("ToDegree", new LuaCSFunction(ToDegree)),
			new LuaMethod("Dot", new LuaCSFunction(Dot)),
			new LuaMethod("AngleDegree", new LuaCSFunction(AngleDegree)),
			new LuaMethod("ToUnityQuaternion", new LuaCSFunction(ToUnityQuaternion)),
			new LuaMethod("LookAt__Single_Single", new LuaCSFunction(LookAt__Single_Single)),
			new LuaMethod("LookAt__FFVector2", new LuaCSFunction(LookAt__FFVector2)),
			new LuaMethod("LookAt__FFVector3", new LuaCSFunction(LookAt__FFVector3)),
			new LuaMethod("op_Multiply__FFRotation1_FFVector3", new LuaCSFunction(op_Multiply__FFRotation1_FFVector3)),
			new LuaMethod("op_Multiply__FFRotation1_FFVector2", new LuaCSFunction(op_Multiply__FFRotation1_FFVector2)),
			new LuaMethod("op_Multiply__FFRotation1_FFRotation1", new LuaCSFunction(op_Multiply__FFRotation1_FFRotation1)),
			new LuaMethod("op_Multiply__FFRotation1_Vector3", new LuaCSFunction(op_Multiply__FFRotation1_Vector3)),
			new LuaMethod("op_Multiply__FFRotation1_Vector2", new LuaCSFunction(op_Multiply__FFRotation1_Vector2)),
			new LuaMethod("New", new LuaCSFunction(_CreateFF_FFRotation1)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
			new LuaMethod("__mul", new LuaCSFunction(Lua_Mul)),
			new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
			new LuaMethod("__unm", new LuaCSFunction(Lua_Neg))
		};

		// Only identity has a setter, and it writes a static value shared by every Lua caller. The
		// other four fields are read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("identity", new LuaCSFunction(get_identity), new LuaCSFunction(set_identity)),
			new LuaField("x", new LuaCSFunction(get_x), null),
			new LuaField("y", new LuaCSFunction(get_y), null),
			new LuaField("Right", new LuaCSFunction(get_Right), null),
			new LuaField("Normalized", new LuaCSFunction(get_Normalized), null)
		};

		// The type is registered with a null base type, so the library has no parent type.
		LuaScriptMgr.RegisterLib(L, "FF.FFRotation1", typeof(CALTAVIA.FFRotation1), methods, fields, (Type)null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_FFRotation1(IntPtr L)
	{
		// New takes no arguments, so any call that passes arguments fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.FFRotation1 obj = new CALTAVIA.FFRotation1();
		LuaScriptMgr.PushValue(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_identity(IntPtr L)
	{
		// identity is static, so this getter pushes it without reading a receiver from the stack.
		LuaScriptMgr.PushValue(L, CALTAVIA.FFRotation1.identity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_x(IntPtr L)
	{
		// Slot 1 is the value being indexed, and it is checked for null before the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "x");

		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)o;
		LuaScriptMgr.Push(L, obj.x);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "y");

		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)o;
		LuaScriptMgr.Push(L, obj.y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Right(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Right");

		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)o;
		LuaScriptMgr.PushValue(L, obj.Right);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Normalized(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
			LuaScriptMgr.NilTargetError(L, "Normalized");

		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)o;
		LuaScriptMgr.PushValue(L, obj.Normalized);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_identity(IntPtr L)
	{
		// For a field assignment the stack holds the target, the key and then the new value, which
		// is why the value is read from slot 3. Assigning from Lua replaces identity for all later
		// readers.
		CALTAVIA.FFRotation1.identity = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFRotation1));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// The fallback string is pushed when slot 1 maps to no object.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: FF.FFRotation1");

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands go through FFRotation1's == operator, so the result follows that operator
		// and not reference identity.
		CALTAVIA.FFRotation1 obj1 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetVarObject(L, 1);
		CALTAVIA.FFRotation1 obj2 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetVarObject(L, 2);
	    bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Equals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetVarObject(L, 1);
		// Slot 2 stays a plain object, so the call reaches Equals(object) and a non-rotation
		// argument is still accepted.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.Equals(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the receiver from slot 1, and the "FF.FFRotation1" name
		// identifies the expected type.
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFRotation1");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LookAt__Single_Single(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Lua numbers come in as doubles and are narrowed to float before the call.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.LookAt(arg0, arg1);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LookAt(IntPtr L)
	{
		// The argument count picks the branch, and with one argument FFVector3 is tested before
		// FFVector2. With two arguments, both are read as numbers without a type test. For
		// example, LookAt(1, 0) takes the third branch, while a call with no arguments or three
		// arguments raises the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFVector3)))
		{
			CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.LookAt(arg0);
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFVector2)))
		{
			CALTAVIA.FFVector2 arg0 = (CALTAVIA.FFVector2)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.LookAt(arg0);
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 2)
		{
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.LookAt(arg0, arg1);
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FFRotation1.LookAt");
		}

		// This line is only reached after luaL_error, and no value is pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LookAt__FFVector2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the LookAt dispatcher, this entry checks the type of slot 1 through GetNetObject,
		// so a Lua caller can force the FFVector2 overload.
		CALTAVIA.FFVector2 arg0 = (CALTAVIA.FFVector2)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector2));
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.LookAt(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LookAt__FFVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.LookAt(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFRotation1");
		CALTAVIA.FFVector3 o = obj.ToVector3();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LookFromTo(IntPtr L)
	{
		// The three arguments are passed in stack order: the two FFVector3 values from slots 1 and
		// 2, then the FFRotation1 from slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFRotation1 arg2 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFRotation1));
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.LookFromTo(arg0, arg1, arg2);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Euler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Euler is static and takes one FFVector3, so it is called on the type with no receiver.
		CALTAVIA.FFVector3 arg0 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.Euler(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToEuler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFRotation1");
		CALTAVIA.FFVector3 o = obj.ToEuler();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Quaternion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The FFQuaternion argument is type-checked through GetNetObject before the static factory
		// is called.
		CALTAVIA.FFQuaternion arg0 = (CALTAVIA.FFQuaternion)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFQuaternion));
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.Quaternion(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToQuaternion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFRotation1");
		CALTAVIA.FFQuaternion o = obj.ToQuaternion();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FromRadian(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The angle is narrowed from a Lua double to float before FromRadian is called.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.FromRadian(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToRadian(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFRotation1");
		// The float result is pushed with Push, so Lua receives a plain number.
		float o = obj.ToRadian();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FromDegree(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.FFRotation1 o = CALTAVIA.FFRotation1.FromDegree(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToDegree(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFRotation1");
		float o = obj.ToDegree();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		CALTAVIA.FFRotation1 arg1 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		// Dot is static, so both rotations come from the arguments and there is no receiver.
		float o = CALTAVIA.FFRotation1.Dot(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Multiply__FFRotation1_FFVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector3));
		CALTAVIA.FFVector3 o = arg0 * arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Mul(IntPtr L)
	{
		// Each branch requires exactly two operands, so any other count falls through to the
		// error. The order of the branches matters. A Unity Vector3 table takes the first branch,
		// a Vector2 table the second, and FFRotation1, FFVector3 and FFVector2 operands the later
		// ones.
		int count = LuaDLL.lua_gettop(L);

		// A Lua table in slot 2 that is not a Vector2 is read as a Unity Vector3 and the result is
		// pushed back as a Unity vector.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFRotation1), typeof(LuaInterface.LuaTable)) && !LuaScriptMgr.CheckTypes(L, 2, typeof(UnityEngine.Vector2)))
		{
			CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 o = arg0 * arg1;
			// The Unity result is pushed with Push, so Lua gets a Unity-style vector back and not
			// a mapped FF object.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFRotation1), typeof(UnityEngine.Vector2)))
		{
			CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Vector2 o = arg0 * arg1;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFRotation1), typeof(CALTAVIA.FFRotation1)))
		{
			CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.FFRotation1 arg1 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.FFRotation1 o = arg0 * arg1;
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFRotation1), typeof(CALTAVIA.FFVector3)))
		{
			CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.FFVector3 arg1 = (CALTAVIA.FFVector3)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.FFVector3 o = arg0 * arg1;
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FFRotation1), typeof(CALTAVIA.FFVector2)))
		{
			CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.FFVector2 arg1 = (CALTAVIA.FFVector2)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.FFVector2 o = arg0 * arg1;
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else
		{
			// Any other operand shape, such as a number on the right, raises this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FFRotation1.op_Multiply");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Multiply__FFRotation1_FFVector2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		CALTAVIA.FFVector2 arg1 = (CALTAVIA.FFVector2)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFVector2));
		CALTAVIA.FFVector2 o = arg0 * arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Multiply__FFRotation1_FFRotation1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		CALTAVIA.FFRotation1 arg1 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		CALTAVIA.FFRotation1 o = arg0 * arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Neg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		// Lua's unary minus on a rotation maps to FFRotation1's negation operator, and the result
		// is pushed as a new value.
		CALTAVIA.FFRotation1 o = -arg0;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AngleDegree(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		CALTAVIA.FFRotation1 arg1 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FFRotation1));
		// AngleDegree is static and compares the two rotations taken from slots 1 and 2.
		float o = CALTAVIA.FFRotation1.AngleDegree(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToUnityQuaternion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FFRotation1 obj = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FFRotation1");
		// The UnityEngine.Quaternion result is pushed with Push, like the other Unity results.
		UnityEngine.Quaternion o = obj.ToUnityQuaternion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Multiply__FFRotation1_Vector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		// GetVector3 reads slot 2 as a Unity Vector3 and applies no FF type check.
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 o = arg0 * arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Multiply__FFRotation1_Vector2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FFRotation1 arg0 = (CALTAVIA.FFRotation1)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FFRotation1));
		// GetVector2 reads slot 2 as a Unity Vector2, and the Vector2 product is pushed back with
		// Push.
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 o = arg0 * arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetClassType pushes this value to Lua.
	/// </summary>
	static Type classType = typeof(CALTAVIA.FFRotation1);
}
