/*
 * Exposes the static dialog helpers of CALTAVIA.Game.DialogCreator to Lua scripts under the
 * library name FF.Game.DialogCreator. Register binds each Lua-visible name to one static callback.
 * Each callback reads its arguments from the Lua stack by 1-based position, converts them to .NET
 * values, calls the matching DialogCreator method and returns how many values it pushed back: 1
 * when a dialog command object comes back, 0 otherwise. A callback parameter accepts either a Lua
 * function, which is wrapped in a .NET delegate that calls back into Lua when the dialog fires, or
 * a .NET delegate object. Plain names pick an overload at run time from the argument count and
 * types, while the double-underscore names bind one overload with a fixed count.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using CALTAVIA;
using CALTAVIA.Game;
using CALTAVIA.Unity;

/// <summary>
/// Holds no per-call state; the only field is the Type that GetClassType pushes, so the callbacks
/// do not depend on one another once Register has run.
/// </summary>
public class FF_Game_DialogCreatorWrap
{
    /// <summary>
    /// Builds the name-to-callback table and installs it with RegisterLib; it has to run on a Lua
    /// state before any script calls these names. ShowYesMessage, ShowYesMessageOverLockUI,
    /// ShowYesNoMessage, ShowYesNoMessageOverLockUI and ShowAwardDialog go to dispatchers that
    /// choose an overload per call. Each double-underscore name pins a single overload and only
    /// checks the argument count, for scripts that want one signature regardless of how the
    /// dispatcher's type tests would resolve.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // A callback reaches Lua only through an entry here, so adding a DialogCreator method for
        // scripts means writing a callback below and listing it under the name scripts will use.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("ShowPackageWarningDialog", ShowPackageWarningDialog),
            new LuaMethod("ShowYesMessage", ShowYesMessage),
            new LuaMethod("ShowYesMessageOverLockUI", ShowYesMessageOverLockUI),
            new LuaMethod("ShowYesNoMessage", ShowYesNoMessage),
            new LuaMethod("ShowYesNoInput", ShowYesNoInput),
			new LuaMethod("ShowYesNoInputSingleLineWithCost", ShowYesNoInputSingleLineWithCost),
			new LuaMethod("ShowYesNoInputMultiLineWithCost", ShowYesNoInputMultiLineWithCost),
            new LuaMethod("ShowYesNoMessageOverLockUI", ShowYesNoMessageOverLockUI),
            new LuaMethod("ShowYesNoInputBoxOverLockUI", ShowYesNoInputBoxOverLockUI),
            new LuaMethod("ShowGetItemDialog", ShowGetItemDialog),
			new LuaMethod("ShowGetItemDialogByArray", ShowGetItemDialogByArray),
			new LuaMethod("ShowGetItemDialogForTask", ShowGetItemDialogForTask),
            new LuaMethod("ShowModuleOpenDialog", ShowModuleOpenDialog),
            new LuaMethod("ShowPathFindInfo", ShowPathFindInfo),
            new LuaMethod("ShowAwardDialog", ShowAwardDialog),
            new LuaMethod("ShowAwardDialogEx", ShowAwardDialogEx),
            new LuaMethod("ShowCurrencyInfo", ShowCurrencyInfo),
            new LuaMethod("ShowYesMessage__String_String", ShowYesMessage__String_String),
            new LuaMethod("ShowYesMessage__String_String_UINodeEventListener", ShowYesMessage__String_String_UINodeEventListener),
            new LuaMethod("ShowYesMessage__String_String_Action", ShowYesMessage__String_String_Action),
            new LuaMethod("ShowYesMessageOverLockUI__String_String_UINodeEventListener", ShowYesMessageOverLockUI__String_String_UINodeEventListener),
            new LuaMethod("ShowYesMessageOverLockUI__String_String_Action", ShowYesMessageOverLockUI__String_String_Action),
            new LuaMethod("ShowYesNoMessage__String_String_String_String_UINodeEventListener", ShowYesNoMessage__String_String_String_String_UINodeEventListener),
            new LuaMethod("ShowYesNoMessage__String_String_String_String_Action_1", ShowYesNoMessage__String_String_String_String_Action_1),
            new LuaMethod("ShowYesNoMessageOverLockUI__String_String_String_String_UINodeEventListener", ShowYesNoMessageOverLockUI__String_String_String_String_UINodeEventListener),
            new LuaMethod("ShowYesNoMessageOverLockUI__String_String_String_String_Action_1", ShowYesNoMessageOverLockUI__String_String_String_String_Action_1),
            new LuaMethod("ShowAwardDialog__String_String_List_1_Action", ShowAwardDialog__String_String_List_1_Action),
            new LuaMethod("ShowAwardDialog__String_String_ConfBonusArray_Boolean_Boolean_Action", ShowAwardDialog__String_String_ConfBonusArray_Boolean_Boolean_Action),
            new LuaMethod("New", _CreateFF_Game_DialogCreator),
            new LuaMethod("GetClassType", GetClassType),
        };
        
        // The dotted library name is the path scripts call through, e.g.
        // FF.Game.DialogCreator.ShowCurrencyInfo(n) lands in the ShowCurrencyInfo callback below.
        LuaScriptMgr.RegisterLib(L, "FF.Game.DialogCreator", regs);
    }


    /// <summary>
    /// Bound to New so that a script trying to construct the class gets a Lua error instead of an
    /// instance; scripts use DialogCreator only through the static functions registered here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateFF_Game_DialogCreator(IntPtr L)
    {
        // Raises a Lua error carrying this message.
        LuaDLL.luaL_error(L, "FF.Game.DialogCreator class does not have a constructor function");
        // Reports zero values to Lua.
        return 0;
    }

    /// <summary>
    /// Pushes the System.Type held in classType so scripts can pass or compare the type; exactly
    /// one value is pushed, hence the return of 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }
	
	/// <summary>
	/// Takes exactly six arguments: four strings, then callbacks at positions 5 and 6. Each
	/// callback position is resolved on its own, so a script may pass a Lua function for one and a
	/// .NET System.Action for the other. The GUIDialogPackageWarning.Cmd that comes back is pushed
	/// as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowPackageWarningDialog(IntPtr L)
    {
        // Any other argument count is rejected here before anything is read; e.g. a call with five
        // arguments fails and no dialog is created.
        LuaScriptMgr.CheckArgsCount(L, 6);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
		System.Action arg4 = null;  
        // The Lua type at position 5 decides how the callback is built: any value that is not a
        // Lua function is fetched with GetNetObject as a System.Action.
        LuaTypes funcType4 = LuaDLL.lua_type(L, 5);
        if (funcType4 != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (System.Action)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action));
        }
        else
        {
            // A Lua function is held as a LuaFunction and wrapped in a closure, so the dialog can
            // invoke it later, after this callback has returned; it is called with no arguments
            // and its results are not used.
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg4 = () =>
            {
                func.Call();
            };
        }
        
		// Position 6 goes through the same two-way choice as position 5, independently of what was
		// passed there.
		System.Action arg5 = null;  
        LuaTypes funcType5 = LuaDLL.lua_type(L, 6);
        if (funcType5 != LuaTypes.LUA_TFUNCTION)
        {
            arg5 = (System.Action)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
            arg5 = () =>
            {
                func.Call();
            };
        }

        GUIDialogPackageWarning.Cmd o = DialogCreator.ShowPackageWarningDialog(arg0, arg1, arg2, arg3, arg4, arg5);
        // The command object is pushed so the script keeps a handle on the dialog it opened.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
	
    /// <summary>
    /// Fixed two-string form of ShowYesMessage with no type check beyond the count; returns the
    /// GUIDialogMessage.Cmd as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesMessage__String_String(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessage(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    /// <summary>
    /// Chooses an overload from the argument count and the Lua types. Two arguments go straight to
    /// the two-string overload without any type test. With three, the string, string, System.Action
    /// test runs first, so a third argument that would pass both tests takes the Action path; the
    /// UINodeEventListener form is tried only when that test fails. Any other shape raises a Lua
    /// error naming the method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesMessage(IntPtr L)
    {
        // lua_gettop returns the number of arguments on the stack, e.g. 3 for ShowYesMessage(a, b,
        // f).
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            String arg0 = LuaScriptMgr.GetLuaString(L, 1);
            String arg1 = LuaScriptMgr.GetLuaString(L, 2);
            GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessage(arg0, arg1);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(System.Action)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            //DIYCode Begin
            System.Action arg2 = null;

            // Same wrapping as the fixed overloads, except a non-function third argument is
            // fetched with GetLuaObject and then cast, so a non-null object that is not a
            // System.Action fails at that cast.
            LuaTypes funcType = LuaDLL.lua_type(L, 3);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (System.Action)LuaScriptMgr.GetLuaObject(L, 3);
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
                arg2 = () =>
                {
                    func.Call();
                };
            }
            //DIYCode End
            GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessage(arg0, arg1, arg2);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(UINodeEventListener)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            // Reached only when the third argument failed the Action test but passes the
            // UINodeEventListener one.
            CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetLuaObject(L, 3);
            GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessage(arg0, arg1, arg2);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else
        {
            // A call with four arguments, or with three where the third matches neither type, ends
            // here.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogCreator.ShowYesMessage");
        }

        // Only reached after the error branch; no values are pushed.
        return 0;
    }
    
    /// <summary>
    /// Binds the listener overload directly: only the count is checked, and the third argument is
    /// fetched with GetNetObject as a UINodeEventListener and cast.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesMessage__String_String_UINodeEventListener(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
        GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessage(arg0, arg1, arg2);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    
    /// <summary>
    /// Binds the System.Action overload directly, so the Action form is used without going through
    /// the dispatcher's type tests.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesMessage__String_String_Action(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        //DIYCode Begin
        System.Action arg2 = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            arg2 = () =>
            {
                func.Call();
            };
        }
        //DIYCode End
        GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessage(arg0, arg1, arg2);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    
    /// <summary>
    /// Three-argument listener form of ShowYesMessageOverLockUI; returns the message command as one
    /// value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesMessageOverLockUI__String_String_UINodeEventListener(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
        GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessageOverLockUI(arg0, arg1, arg2);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// Unlike ShowYesMessage, this dispatcher has no two-argument case: only three arguments are
    /// accepted, tried first as string, string, System.Action and then as string, string,
    /// UINodeEventListener.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesMessageOverLockUI(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(System.Action)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            //DIYCode Begin
            System.Action arg2 = null;

            LuaTypes funcType = LuaDLL.lua_type(L, 3);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                // As in ShowYesMessage, a non-function third argument is fetched with GetLuaObject
                // and cast to System.Action.
                arg2 = (System.Action)LuaScriptMgr.GetLuaObject(L, 3);
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
                arg2 = () =>
                {
                    func.Call();
                };
            }
            //DIYCode End
            GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessageOverLockUI(arg0, arg1, arg2);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(CALTAVIA.Unity.UINodeEventListener)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetLuaObject(L, 3);
            GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessageOverLockUI(arg0, arg1, arg2);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogCreator.ShowYesMessageOverLockUI");
        }

        return 0;
    }
    
    /// <summary>
    /// Fixed Action form of ShowYesMessageOverLockUI; a non-function third argument is fetched with
    /// GetNetObject as a System.Action.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesMessageOverLockUI__String_String_Action(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        //DIYCode Begin
        System.Action arg2 = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            arg2 = () =>
            {
                func.Call();
            };
        }
        //DIYCode End
        GUIDialogMessage.Cmd o = DialogCreator.ShowYesMessageOverLockUI(arg0, arg1, arg2);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    
    /// <summary>
    /// Five-argument listener form of ShowYesNoMessage; the result is typed CmdBase rather than
    /// GUIDialogMessage.Cmd and is pushed as the single return value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoMessage__String_String_String_String_UINodeEventListener(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        CALTAVIA.Unity.UINodeEventListener arg4 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.Unity.UINodeEventListener));
        CmdBase o = DialogCreator.ShowYesNoMessage(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    
    /// <summary>
    /// Needs exactly five arguments, four strings and then a fifth that selects the overload:
    /// System.Action&lt;bool&gt; is tested first, UINodeEventListener second, and anything else
    /// raises a Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoMessage(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Action<System.Boolean>)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            System.String arg2 = LuaScriptMgr.GetString(L, 3);
            System.String arg3 = LuaScriptMgr.GetString(L, 4);
            //DIYCode Begin
            System.Action<System.Boolean> arg4 = null;

            LuaTypes funcType = LuaDLL.lua_type(L, 5);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                // A non-function fifth argument is fetched with GetLuaObject and cast to
                // System.Action<bool>.
                arg4 = (System.Action<System.Boolean>)LuaScriptMgr.GetLuaObject(L, 5);
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
                // Forwards the bool the dialog reports to the Lua function: BeginPCall marks the
                // stack top, the bool is pushed as the only argument, PCall runs the function with
                // that one argument, and EndPCall(top) is called afterwards with the same mark. No
                // results are read, so anything the Lua function returns is ignored.
                arg4 = (param0) =>
                {
                    int top = func.BeginPCall();

                    // The push goes to L, the state this callback was entered with, which the
                    // closure has captured.
                    LuaScriptMgr.Push(L, param0);

                    func.PCall(top, 1);

                    func.EndPCall(top);
                };
            }
            //DIYCode End
            CmdBase o = DialogCreator.ShowYesNoMessage(arg0, arg1, arg2, arg3, arg4);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.String), typeof(CALTAVIA.Unity.UINodeEventListener)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            System.String arg2 = LuaScriptMgr.GetString(L, 3);
            System.String arg3 = LuaScriptMgr.GetString(L, 4);
            CALTAVIA.Unity.UINodeEventListener arg4 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetLuaObject(L, 5);
            CmdBase o = DialogCreator.ShowYesNoMessage(arg0, arg1, arg2, arg3, arg4);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogCreator.ShowYesNoMessage");
        }

        return 0;
    }
    
    /// <summary>
    /// Binds the System.Action&lt;bool&gt; overload of ShowYesNoMessage directly with exactly five
    /// arguments; a non-function fifth argument is fetched with GetNetObject as that delegate type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoMessage__String_String_String_String_Action_1(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        //DIYCode Begin
        System.Action<System.Boolean> arg4 = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 5);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<System.Boolean>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg4 = (param0) =>
            {
                int top = func.BeginPCall();

                LuaScriptMgr.Push(L, param0);

                func.PCall(top, 1);

                func.EndPCall(top);
            };
        }
        //DIYCode End
        CmdBase o = DialogCreator.ShowYesNoMessage(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    
    /// <summary>
    /// Six arguments: four strings, a YesCallback at position 5 and a UINodeEventListener at
    /// position 6. Nothing is pushed back, so the Lua call returns no values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoInput(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 6);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback arg4 = null;

        LuaTypes funcType = LuaDLL.lua_type(L, 5);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            // Unlike the Action wrappers, YesCallback returns a value. The Lua function is called
            // with the callback's single argument, its results are taken with PopValues before
            // EndPCall(top), and the first result is returned to the dialog as a bool; e.g. a Lua
            // function that returns true makes this delegate return true.
            arg4 = (param0) =>
            {
                int top = func.BeginPCall();

                LuaScriptMgr.Push(L, param0);

                func.PCall(top, 1);

                object[] objs = func.PopValues(top);

                func.EndPCall(top);

                // The Lua function has to return a boolean as its first value, since the unboxing
                // cast accepts nothing else.
                return (bool)objs[0];
            };
        }


        // The listener is the last argument, read from position 6 after the callback has been
        // built.
        CALTAVIA.Unity.UINodeEventListener arg5 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 6, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowYesNoInput(arg0, arg1, arg2, arg3, arg4, arg5);
        return 0;
    }

	/// <summary>
	/// Eight arguments: the same first five as ShowYesNoInput, then an EGoodsType given as a
	/// number, an int given as a number, and a UINodeEventListener at position 8. Nothing is pushed
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoInputSingleLineWithCost(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 8);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback arg4 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg4 = (param0) =>
            {
                int top = func.BeginPCall();

                LuaScriptMgr.Push(L, param0);

                func.PCall(top, 1);

                object[] objs = func.PopValues(top);

                func.EndPCall(top);

                return (bool)objs[0];
            };
        }
		// Lua numbers arrive as doubles, so the value is truncated to int before the enum cast;
		// e.g. 3.0 gives EGoodsType value 3 and 2.9 gives 2. The cast does not require the result
		// to be a defined member.
		CALTAVIA.EGoodsType arg5 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 6);
        // Truncated toward zero the same way, e.g. -1.5 becomes -1.
        int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
        CALTAVIA.Unity.UINodeEventListener arg7 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 8, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowYesNoInputSingleLineWithCost(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        return 0;
    }
	
	/// <summary>
	/// Same argument layout and conversions as ShowYesNoInputSingleLineWithCost; only the
	/// DialogCreator method that is called differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoInputMultiLineWithCost(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 8);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback arg4 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg4 = (param0) =>
            {
                int top = func.BeginPCall();

                LuaScriptMgr.Push(L, param0);

                func.PCall(top, 1);

                object[] objs = func.PopValues(top);

                func.EndPCall(top);

                return (bool)objs[0];
            };
        }
		CALTAVIA.EGoodsType arg5 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 6);
        int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
        CALTAVIA.Unity.UINodeEventListener arg7 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 8, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowYesNoInputMultiLineWithCost(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        return 0;
    }
    
    /// <summary>
    /// Five-argument listener form of ShowYesNoMessageOverLockUI; returns the CmdBase as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoMessageOverLockUI__String_String_String_String_UINodeEventListener(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        CALTAVIA.Unity.UINodeEventListener arg4 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.Unity.UINodeEventListener));
        CmdBase o = DialogCreator.ShowYesNoMessageOverLockUI(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// Same five-argument dispatch as ShowYesNoMessage, testing System.Action&lt;bool&gt; before
    /// UINodeEventListener, but it calls the OverLockUI variant.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoMessageOverLockUI(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Action<System.Boolean>)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            System.String arg2 = LuaScriptMgr.GetString(L, 3);
            System.String arg3 = LuaScriptMgr.GetString(L, 4);
            //DIYCode Begin
            System.Action<System.Boolean> arg4 = null;

            LuaTypes funcType = LuaDLL.lua_type(L, 5);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                // A non-function fifth argument is fetched with GetLuaObject and cast to
                // System.Action<bool>.
                arg4 = (System.Action<System.Boolean>)LuaScriptMgr.GetLuaObject(L, 5);
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
                // Same one-argument forwarding as in ShowYesNoMessage; any result of the Lua
                // function is ignored.
                arg4 = (param0) =>
                {
                    int top = func.BeginPCall();

                    LuaScriptMgr.Push(L, param0);

                    func.PCall(top, 1);

                    func.EndPCall(top);
                };
            }
            //DIYCode End
            CmdBase o = DialogCreator.ShowYesNoMessageOverLockUI(arg0, arg1, arg2, arg3, arg4);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.String), typeof(CALTAVIA.Unity.UINodeEventListener)))
        {
            System.String arg0 = LuaScriptMgr.GetString(L, 1);
            System.String arg1 = LuaScriptMgr.GetString(L, 2);
            System.String arg2 = LuaScriptMgr.GetString(L, 3);
            System.String arg3 = LuaScriptMgr.GetString(L, 4);
            CALTAVIA.Unity.UINodeEventListener arg4 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetLuaObject(L, 5);
            CmdBase o = DialogCreator.ShowYesNoMessageOverLockUI(arg0, arg1, arg2, arg3, arg4);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogCreator.ShowYesNoMessageOverLockUI");
        }

        return 0;
    }
    
    /// <summary>
    /// Binds the System.Action&lt;bool&gt; overload of ShowYesNoMessageOverLockUI directly with
    /// exactly five arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoMessageOverLockUI__String_String_String_String_Action_1(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 5);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        //DIYCode Begin
        System.Action<System.Boolean> arg4 = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 5);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<System.Boolean>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            arg4 = (param0) =>
            {
                int top = func.BeginPCall();

                LuaScriptMgr.Push(L, param0);

                func.PCall(top, 1);

                func.EndPCall(top);
            };
        }
        //DIYCode End
        CmdBase o = DialogCreator.ShowYesNoMessageOverLockUI(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    
    /// <summary>
    /// Same six-argument layout and YesCallback wrapping as ShowYesNoInput, calling the OverLockUI
    /// variant; returns no values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowYesNoInputBoxOverLockUI(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 6);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        String arg2 = LuaScriptMgr.GetLuaString(L, 3);
        String arg3 = LuaScriptMgr.GetLuaString(L, 4);
        CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback arg4 = null;

        LuaTypes funcType = LuaDLL.lua_type(L, 5);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg4 = (CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            // Returns the Lua function's first result as a bool, read with PopValues before
            // EndPCall, as in ShowYesNoInput.
            arg4 = (param0) =>
            {
                int top = func.BeginPCall();

                LuaScriptMgr.Push(L, param0);

                func.PCall(top, 1);

                object[] objs = func.PopValues(top);

                func.EndPCall(top);

                return (bool)objs[0];
            };
        }

        CALTAVIA.Unity.UINodeEventListener arg5 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 6, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowYesNoInputBoxOverLockUI(arg0, arg1, arg2, arg3, arg4, arg5);
        return 0;
    }
    
    /// <summary>
    /// Two arguments: a List&lt;ConfBonus&gt; fetched with GetNetObject as a List object, and a
    /// listener. ShowGetItemDialogByArray takes an array argument instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowGetItemDialog(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        List<CALTAVIA.ConfBonus> arg0 = (List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<CALTAVIA.ConfBonus>));
        CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowGetItemDialog(arg0, arg1);
        return 0;
    }
	
	/// <summary>
	/// Same as ShowGetItemDialog, except the first argument is read through GetArrayObject into a
	/// ConfBonus[]; returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowGetItemDialogByArray(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.ConfBonus[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 1);
        CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowGetItemDialogByArray(arg0, arg1);
        return 0;
    }

	/// <summary>
	/// Same two-argument layout and conversions as ShowGetItemDialog, calling the task variant.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowGetItemDialogForTask(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        List<CALTAVIA.ConfBonus> arg0 = (List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<CALTAVIA.ConfBonus>));
        CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowGetItemDialogForTask(arg0, arg1);
        return 0;
    }
    
    /// <summary>
    /// Three arguments: a ModuleName given as a number, a Vector3 read with GetVector3, and a
    /// listener; returns no values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowModuleOpenDialog(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        // The number is truncated to int before the enum cast, e.g. 4.0 gives ModuleName value 4.
        CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 1);
        UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
        CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowModuleOpenDialog(arg0, arg1, arg2);
        return 0;
    }
    
    /// <summary>
    /// Two arguments: an array of ConfPathFind read through GetArrayObject, then a listener;
    /// returns no values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowPathFindInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.ConfPathFind[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfPathFind>(L, 1);
        CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
        DialogCreator.ShowPathFindInfo(arg0, arg1);
        return 0;
    }
    
    /// <summary>
    /// Four-argument list form of ShowAwardDialog; a Lua function at position 4 is wrapped to be
    /// called with no arguments when the dialog fires.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowAwardDialog__String_String_List_1_Action(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        List<CALTAVIA.ConfBonus> arg2 = (List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<CALTAVIA.ConfBonus>));
        //DIYCode Begin
        System.Action arg3 = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 4);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg3 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
            arg3 = () =>
            {
                func.Call();
            };
        }
        //DIYCode End
        DialogCreator.ShowAwardDialog(arg0, arg1, arg2, arg3);
        return 0;
    }

    /// <summary>
    /// Chooses by argument count alone, with no type test. Four arguments select the
    /// List&lt;ConfBonus&gt; overload; six select the ConfBonus[] overload with two booleans; any
    /// other count raises a Lua error. A call such as ShowAwardDialog(a, b, x, f) therefore takes
    /// the list branch, and a third argument that is not a List fails during conversion rather than
    /// falling through to another overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowAwardDialog(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 4)
        {
            String arg0 = LuaScriptMgr.GetLuaString(L, 1);
            String arg1 = LuaScriptMgr.GetLuaString(L, 2);
            List<CALTAVIA.ConfBonus> arg2 = (List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<CALTAVIA.ConfBonus>));
            //DIYCode Begin
            System.Action arg3 = null;
            LuaTypes funcType = LuaDLL.lua_type(L, 4);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                arg3 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
                arg3 = () =>
                {
                    func.Call();
                };
            }
            //DIYCode End
            DialogCreator.ShowAwardDialog(arg0, arg1, arg2, arg3);
            return 0;
        }
        else if (count == 6)
        {
            String arg0 = LuaScriptMgr.GetLuaString(L, 1);
            String arg1 = LuaScriptMgr.GetLuaString(L, 2);
            CALTAVIA.ConfBonus[] arg2 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
            // Positions 4 and 5 map in order onto the two bool parameters of the array overload.
            bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
            //DIYCode Begin
            System.Action arg5 = null;

            LuaTypes funcType = LuaDLL.lua_type(L, 6);

            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                arg5 = (System.Action)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action));
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
                arg5 = () =>
                {
                    func.Call();
                };
            }
            //DIYCode End
            DialogCreator.ShowAwardDialog(arg0, arg1, arg2, arg3, arg4, arg5);
            return 0;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.DialogCreator.ShowAwardDialog");
        }

        return 0;
    }
    
    /// <summary>
    /// Fixed six-argument array form of ShowAwardDialog; it applies the same conversions as the
    /// dispatcher's six-argument branch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowAwardDialog__String_String_ConfBonusArray_Boolean_Boolean_Action(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 6);
        String arg0 = LuaScriptMgr.GetLuaString(L, 1);
        String arg1 = LuaScriptMgr.GetLuaString(L, 2);
        CALTAVIA.ConfBonus[] arg2 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 3);
        bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
        bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
        //DIYCode Begin
        System.Action arg5 = null;

        LuaTypes funcType = LuaDLL.lua_type(L, 6);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg5 = (System.Action)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
            arg5 = () =>
            {
                func.Call();
            };
        }
        //DIYCode End
        DialogCreator.ShowAwardDialog(arg0, arg1, arg2, arg3, arg4, arg5);
        return 0;
    }
       
    /// <summary>
    /// One argument, a ConfBonus array read through GetArrayObject; there is no callback and no
    /// return value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowAwardDialogEx(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.ConfBonus[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 1);
        DialogCreator.ShowAwardDialogEx(arg0);
        return 0;
    }
    
    /// <summary>
    /// One numeric argument, truncated to int and cast to EGoodsType; e.g. 5.0 gives value 5.
    /// Nothing is pushed back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowCurrencyInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 1);
        DialogCreator.ShowCurrencyInfo(arg0);
        return 0;
    }
    /// <summary>
    /// The Type that GetClassType pushes; it is set once with the class's static initialization, so
    /// every call pushes the same Type.
    /// </summary>
    static Type classType = typeof(CALTAVIA.Game.DialogCreator);
}
