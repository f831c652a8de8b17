/*
 * Binds the Unity component CALTAVIA.Game.TextureSequencePicker to Lua as
 * FF.Game.TextureSequencePicker, registered with MonoBehaviour as its parent type. Lua can read
 * and write five fields through paired get_ and set_ callbacks, call ApplyTo with an int, and
 * compare two instances with ==, which is routed to the __eq callback. Getters take the target
 * from slot 1 and push one value. Setters take the target from slot 1 and the new value from slot
 * 3. New raises an error, so Lua only works with instances handed to it from C#.
 */
using System;
using LuaInterface;

public class FF_Game_TextureSequencePickerWrap {
	static Type classType = typeof(CALTAVIA.Game.TextureSequencePicker);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("ApplyTo", ApplyTo),
			new LuaMethod("New", _CreateFF_Game_TextureSequencePicker),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Every entry pairs a getter with a setter, so all five fields can be both read and
		// assigned from Lua.
		LuaField[] fields = new LuaField[]{
			new LuaField("targetRenderer", get_targetRenderer, set_targetRenderer),
			new LuaField("materialIndex", get_materialIndex, set_materialIndex),
			new LuaField("columns", get_columns, set_columns),
			new LuaField("rows", get_rows, set_rows),
			new LuaField("textures", get_textures, set_textures),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.TextureSequencePicker", typeof(CALTAVIA.Game.TextureSequencePicker), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_TextureSequencePicker(IntPtr L) {
		LuaDLL.luaL_error(L, "FF.Game.TextureSequencePicker class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_targetRenderer(IntPtr L) {
		// Slot 1 holds the component being indexed; a null result is passed to NilTargetError
		// together with the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "targetRenderer");
        LuaScriptMgr.Push(L, obj.targetRenderer);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_materialIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "materialIndex");
        LuaScriptMgr.Push(L, obj.materialIndex);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_columns(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "columns");
        LuaScriptMgr.Push(L, obj.columns);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_rows(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "rows");
        LuaScriptMgr.Push(L, obj.rows);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_textures(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "textures");
        // textures is pushed with PushArray, unlike the single-value fields, which use Push.
        LuaScriptMgr.PushArray(L, obj.textures);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_targetRenderer(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "targetRenderer");
        // The value is read from slot 3 because Lua's __newindex passes the object, the key and
        // the value in that order, so slot 2 holds the field name. The renderer is fetched as a
        // Unity object.
        obj.targetRenderer = (UnityEngine.Renderer)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Renderer));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_materialIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "materialIndex");
        // The number is truncated before it is stored, so assigning 1.8 from Lua stores 1; columns
        // and rows are handled the same way.
        obj.materialIndex = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_columns(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "columns");
        obj.columns = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_rows(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "rows");
        obj.rows = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_textures(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)o;
		if (obj == null)LuaScriptMgr.NilTargetError(L, "textures");
        // The field is replaced with the array that GetArrayString builds from slot 3.
        obj.textures = LuaScriptMgr.GetArrayString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ApplyTo(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Self is read with GetUnityObjectSelf because the target is a Unity component. The count
		// of 2 covers self plus the int argument.
		CALTAVIA.Game.TextureSequencePicker obj = (CALTAVIA.Game.TextureSequencePicker)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.TextureSequencePicker");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ApplyTo(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are converted with as, so a value that is not a UnityEngine.Object becomes
		// null instead of throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both operands are typed UnityEngine.Object, so Unity's overloaded == decides the result:
		// a destroyed component compares equal to null, and two non-Unity operands, both turned
		// into null, compare as true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
