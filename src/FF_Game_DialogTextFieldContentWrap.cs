/*
 * Exposes CALTAVIA.Game.DialogTextFieldContent to Lua under the name
 * FF.Game.DialogTextFieldContent. Register must run against a Lua state before scripts can use
 * that name; it hands the method and field tables to LuaScriptMgr.RegisterLib with
 * DialogContent<GUIDialogTextField> as the base type. Each field pairs a getter and a setter that
 * take the target object from stack slot 1, and the setters read the new value from slot 3. The
 * PreValidateCheck setter can wrap a Lua function in a CheckMethod delegate that later calls back
 * into the same Lua state.
 */
using System;
using LuaInterface;
		
public class FF_Game_DialogTextFieldContentWrap
{
	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.DialogTextFieldContent);

	public static void Register(IntPtr L)
	{
		// These names are what Lua scripts call; New maps to the wrapper for the zero-argument
		// constructor.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("New", _CreateFF_Game_DialogTextFieldContent),
			new LuaMethod("GetClassType", GetClassType),
		};		
		// Each entry binds a Lua field name to its getter and setter pair.
		LuaField[] fields = new LuaField[] {
			new LuaField("Text", get_Text, set_Text),
			new LuaField("DefaultText", get_DefaultText, set_DefaultText),
			new LuaField("SelectAllByDefault", get_SelectAllByDefault, set_SelectAllByDefault),
			new LuaField("EnableCharacterValidation", get_EnableCharacterValidation, set_EnableCharacterValidation),
			new LuaField("MaxCharacterNum", get_MaxCharacterNum, set_MaxCharacterNum),
			new LuaField("PreValidateCheck", get_PreValidateCheck, set_PreValidateCheck),
		};
		
		// The last argument passes DialogContent<GUIDialogTextField> as the base type of the
		// registered library.
		LuaScriptMgr.RegisterLib(L, "FF.Game.DialogTextFieldContent", typeof(CALTAVIA.Game.DialogTextFieldContent), methods, fields, typeof(CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogTextField>));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_DialogTextFieldContent(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed; only a call with none constructs an
		// object, so New(x) falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{			
			CALTAVIA.Game.DialogTextFieldContent obj = new CALTAVIA.Game.DialogTextFieldContent();
			// The new object is pushed as the single return value, matching the returned count of
			// 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogTextFieldContent.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Text(IntPtr L)
	{
		// Slot 1 holds the target object; the cast lets null through but throws
		// InvalidCastException if slot 1 holds some other .NET type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if(obj == null)
		{
			// Reports a nil target with the field name, so the Lua error says which field was
			// accessed.
			LuaScriptMgr.NilTargetError(L, "Text");
		}
		
		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "DefaultText");
		}
		
		LuaScriptMgr.Push(L, obj.DefaultText);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectAllByDefault(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "SelectAllByDefault");
		}
		
		LuaScriptMgr.Push(L, obj.SelectAllByDefault);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableCharacterValidation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EnableCharacterValidation");
		}
		
		LuaScriptMgr.Push(L, obj.EnableCharacterValidation);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxCharacterNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "MaxCharacterNum");
		}
		
		LuaScriptMgr.Push(L, obj.MaxCharacterNum);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreValidateCheck(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PreValidateCheck");
		}
		
		// The cast to Delegate selects the Push overload for delegates, so Lua receives the
		// CheckMethod object itself rather than the result of calling it.
		LuaScriptMgr.Push(L, (Delegate)obj.PreValidateCheck);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "Text");
		}
		
		// Setters read the new value from slot 3; slot 1 is the target and slot 2 is not read.
		obj.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "DefaultText");
		}
		
		obj.DefaultText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SelectAllByDefault(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "SelectAllByDefault");
		}
		
		obj.SelectAllByDefault = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableCharacterValidation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "EnableCharacterValidation");
		}
		
		obj.EnableCharacterValidation = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxCharacterNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "MaxCharacterNum");
		}
		
		// GetNumber returns a double and the cast truncates toward zero, so 12.9 becomes 12 and
		// -3.7 becomes -3.
		obj.MaxCharacterNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PreValidateCheck(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogTextFieldContent obj = (CALTAVIA.Game.DialogTextFieldContent)o;
		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "PreValidateCheck");
		}
		
		// A Lua function must be wrapped in a C# delegate; any other value is expected to already
		// be a CheckMethod object.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);
		
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // GetNetObject is asked for a CheckMethod, so a delegate created on the C# side and
			 // passed back through Lua is cast and stored directly.
			 obj.PreValidateCheck = (CALTAVIA.Game.CheckMethod)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.CheckMethod));	
		}	
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper captures func and the state L, so every later validation call runs the
			// Lua function on this same state.
			obj.PreValidateCheck = (System.String param0) =>
			{
				// BeginPCall returns the stack top from before the call; PopValues and EndPCall
				// both take it to locate the results and to finish the call.
				int top = func.BeginPCall();

				LuaScriptMgr.Push(L, param0);

				// The 1 matches the single string argument pushed above.
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// Only the first returned value is used; a Lua function that returns true makes
				// the check return true.
				return (Boolean)objs2[0];
			}
			;
		}
		
		return 0;
	}
}
