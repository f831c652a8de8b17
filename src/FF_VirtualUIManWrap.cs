/*
 * Exposes CALTAVIA.VirtualUIMan to Lua scripts through the LuaInterface binding layer. Register
 * publishes a table of static callbacks and one field accessor under the name "FF.VirtualUIMan".
 * Most callbacks check the argument count, read self from stack slot 1 for instance members, read
 * the remaining arguments from the following slots, call the matching VirtualUIMan member, push
 * any result and return how many values they pushed. A delegate parameter is filled by wrapping a
 * Lua function in a C# closure that calls back into Lua; any other value is read as an existing
 * delegate object. Hyperlink listeners built from Lua functions are kept in a shared static list,
 * so a later remove call can pass back the same delegate instance that was added.
 */
using System;
using LuaInterface;

public class FF_VirtualUIManWrap
{
	public static void Register(IntPtr L)
	{
		// The left-hand strings are the keys Lua code calls. StringFormatChatHyperlinkParameters
		// is listed three times: once as a dispatcher that picks an overload from the argument
		// types, and once for each overload under a suffixed name that fixes the signature. "New"
		// maps to the constructor wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("ShowMessage", ShowMessage),
			new LuaMethod("ShowErrorMessage", ShowErrorMessage),
			new LuaMethod("ShowNetworkErrorMessage", ShowNetworkErrorMessage),
			new LuaMethod("ShowYesNoMessage", ShowYesNoMessage),
			new LuaMethod("ShowYesMessageOverLockUI", ShowYesMessageOverLockUI),
			new LuaMethod("ShowYesMessage", ShowYesMessage),
			new LuaMethod("ShowReturnMainCityBoxOverLockUI", ShowReturnMainCityBoxOverLockUI),
			new LuaMethod("ShowYesNoMessageOverLockUI", ShowYesNoMessageOverLockUI),
			new LuaMethod("DarkScreen", DarkScreen),
			new LuaMethod("TryShowUrgentMessage", TryShowUrgentMessage),
			new LuaMethod("FindFaction", FindFaction),
			new LuaMethod("ShowUI", ShowUI),
			new LuaMethod("HideUIIfActived", HideUIIfActived),
			new LuaMethod("OpenModule", OpenModule),
			new LuaMethod("CloseRoomUIByForce", CloseRoomUIByForce),
			new LuaMethod("GetRemoteName", GetRemoteName),
			new LuaMethod("NoticeAchievementOutside", NoticeAchievementOutside),
			new LuaMethod("OpenUrl", OpenUrl),
			new LuaMethod("DoAutoLogin", DoAutoLogin),
			new LuaMethod("OnClickLabelHyperlink", OnClickLabelHyperlink),
			new LuaMethod("AddLabelHyperlinkClickListener", AddLabelHyperlinkClickListener),
			new LuaMethod("RemoveChatHyperlinkClickListener", RemoveChatHyperlinkClickListener),
			new LuaMethod("CheckELabelHyperlinkTypeLegal", CheckELabelHyperlinkTypeLegal),
			new LuaMethod("StringFormatChatHyperlinkParameters", StringFormatChatHyperlinkParameters),
			new LuaMethod("SplitData", SplitData),
			new LuaMethod("CheckCostAndCondition", CheckCostAndCondition),
			new LuaMethod("StringFormatChatHyperlinkParameters__ELabelHyperlinkType_IList_1", StringFormatChatHyperlinkParameters__ELabelHyperlinkType_IList_1),
			new LuaMethod("StringFormatChatHyperlinkParameters__ELabelHyperlinkType_String", StringFormatChatHyperlinkParameters__ELabelHyperlinkType_String),
			new LuaMethod("New", _CreateFF_VirtualUIMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The static dictionary is exposed as a field with both a getter and a setter, so Lua can
		// read it and also replace the whole object.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("labelHyperlinkTypeCallbackDic", get_labelHyperlinkTypeCallbackDic, set_labelHyperlinkTypeCallbackDic),
		};

		// The same name string is passed to GetNetObjectSelf in every instance callback below. The
		// final argument gives CALTAVIA.Singleton<CALTAVIA.VirtualUIMan> as the base type.
		LuaScriptMgr.RegisterLib(L, "FF.VirtualUIMan", typeof(CALTAVIA.VirtualUIMan), regs, fields, typeof(CALTAVIA.Singleton<CALTAVIA.VirtualUIMan>));
	}

	/// <summary>
	/// Accepts only a call with no arguments, and pushes a newly constructed VirtualUIMan as its
	/// single result. A call such as New(1) gives a count of 1 and raises a Lua error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_VirtualUIMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.VirtualUIMan obj = new CALTAVIA.VirtualUIMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.VirtualUIMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Takes no arguments and pushes the Type cached in classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static getter: needs no instance and pushes the dictionary as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_labelHyperlinkTypeCallbackDic(IntPtr L)
	{
		LuaScriptMgr.PushDictionary(L, CALTAVIA.VirtualUIMan.labelHyperlinkTypeCallbackDic);
		return 1;
	}

	/// <summary>
	/// Takes the new value from stack slot 3 and converts it to Dictionary&lt;ELabelHyperlinkType,
	/// Action&lt;string&gt;&gt;. Slots 1 and 2 are not read, and nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_labelHyperlinkTypeCallbackDic(IntPtr L)
	{
		CALTAVIA.VirtualUIMan.labelHyperlinkTypeCallbackDic = (System.Collections.Generic.Dictionary<CALTAVIA.ELabelHyperlinkType, System.Action<System.String>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<CALTAVIA.ELabelHyperlinkType, System.Action<System.String>>));
		return 0;
	}

	/// <summary>
	/// Expects exactly two values, the VirtualUIMan instance in slot 1 and an IVirtualUI object in
	/// slot 2. A call in the form obj:Init(ui) supplies them in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		CALTAVIA.IVirtualUI arg0 = (CALTAVIA.IVirtualUI)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.IVirtualUI));
		obj.Init(arg0);
		return 0;
	}

	/// <summary>
	/// Self plus one string from slot 2; nothing is returned to Lua. ShowErrorMessage and
	/// ShowNetworkErrorMessage below have the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShowMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowErrorMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShowErrorMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowNetworkErrorMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShowNetworkErrorMessage(arg0);
		return 0;
	}

	/// <summary>
	/// Six slots: self, four strings passed on in order, then the Action&lt;bool&gt; callback. The
	/// IVirtualWindow returned by VirtualUIMan is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowYesNoMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		System.Action<System.Boolean> arg4 = null;
		LuaTypes funcType5 = LuaDLL.lua_type(L, 6);

		// Only a real Lua function is wrapped. Any other value in slot 6 is converted as an object
		// that already holds an Action<bool>.
		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			 arg4 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<System.Boolean>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
			// Each call records the stack top, pushes the bool and runs PCall with one argument.
			// It then hands the same recorded top to EndPCall.
			arg4 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		CALTAVIA.IVirtualWindow o = obj.ShowYesNoMessage(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Four slots: self, two strings and a no-argument Action. A Lua function is wrapped so that
	/// invoking the Action runs func.Call() with no arguments. The returned window is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowYesMessageOverLockUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Action arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = () =>
			{
				func.Call();
			};
		}

		CALTAVIA.IVirtualWindow o = obj.ShowYesMessageOverLockUI(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same arguments and callback wrapping as ShowYesMessageOverLockUI, but it calls
	/// VirtualUIMan.ShowYesMessage.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowYesMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Action arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = () =>
			{
				func.Call();
			};
		}

		CALTAVIA.IVirtualWindow o = obj.ShowYesMessage(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Two strings and no callback; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowReturnMainCityBoxOverLockUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowReturnMainCityBoxOverLockUI(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Same six-slot layout and bool-callback wrapping as ShowYesNoMessage, but it calls the
	/// over-lock variant.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowYesNoMessageOverLockUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		System.Action<System.Boolean> arg4 = null;
		LuaTypes funcType5 = LuaDLL.lua_type(L, 6);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			 arg4 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<System.Boolean>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
			arg4 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		CALTAVIA.IVirtualWindow o = obj.ShowYesNoMessageOverLockUI(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Reads a bool from slot 2; returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DarkScreen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.DarkScreen(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self; a call with any extra argument fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryShowUrgentMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		obj.TryShowUrgentMessage();
		return 0;
	}

	/// <summary>
	/// The Lua number is cast from double to int, which truncates toward zero: 12.9 becomes 12 and
	/// -3.5 becomes -3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindFaction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.FindFaction(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 2 is turned into a CmdID through an int cast. Slot 3 is read with GetVarObject as a
	/// plain object, so the second argument has no fixed type in this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.ShowUI(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Only the CmdID is passed; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideUIIfActived(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.HideUIIfActived(arg0);
		return 0;
	}

	/// <summary>
	/// Both numbers are truncated to int. The first then becomes a ModuleName through a plain enum
	/// cast, so Lua 4 yields (ModuleName)4 even if no named member has that value, because C# enum
	/// casts do no range check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		CALTAVIA.ModuleName arg0 = (CALTAVIA.ModuleName)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OpenModule(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes only self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseRoomUIByForce(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		obj.CloseRoomUIByForce();
		return 0;
	}

	/// <summary>
	/// Converts slot 2 to IRemoteName and pushes the string result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRemoteName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		CALTAVIA.IRemoteName arg0 = (CALTAVIA.IRemoteName)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.IRemoteName));
		string o = obj.GetRemoteName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 must convert to a ConfAchievementForOutside object; no result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NoticeAchievementOutside(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		CALTAVIA.ConfAchievementForOutside arg0 = (CALTAVIA.ConfAchievementForOutside)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfAchievementForOutside));
		obj.NoticeAchievementOutside(arg0);
		return 0;
	}

	/// <summary>
	/// Passes the string in slot 2 through unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OpenUrl(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoAutoLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		obj.DoAutoLogin();
		return 0;
	}

	/// <summary>
	/// Static member, so there is no self slot: the hyperlink type is in slot 1 and the string in
	/// slot 2. Lua calls it as FF.VirtualUIMan.OnClickLabelHyperlink(type, text); a colon call
	/// would add a third value and fail the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickLabelHyperlink(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.VirtualUIMan.OnClickLabelHyperlink(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Static. A delegate object passed in slot 2 goes straight to VirtualUIMan and is not
	/// recorded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLabelHyperlinkClickListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
		System.Action<System.String> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<System.String>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<System.String>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
			// Records the closure with its type and Lua function so that a later remove can find
			// this exact delegate. Adding the same function twice records two entries.
			hyperlinkListeners.Add(new HyperlinkListener { type = arg0, func = func, action = arg1 });
		}

		CALTAVIA.VirtualUIMan.AddLabelHyperlinkClickListener(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Static, with the same argument layout as AddLabelHyperlinkClickListener. A delegate object
	/// in slot 2 is passed through unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveChatHyperlinkClickListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
		System.Action<System.String> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<System.String>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<System.String>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// A Lua function registered through AddLabelHyperlinkClickListener is matched to the
			// delegate stored for it. Otherwise a fresh closure is built the same way.
			for (int i = 0; i < hyperlinkListeners.Count; i++)
			{
				// The first entry with the same type and an equal LuaFunction wins. Because of the
				// break, each call removes one record, so a function added twice needs two remove
				// calls. The record leaves the list before VirtualUIMan is called.
				if (hyperlinkListeners[i].type == arg0 && hyperlinkListeners[i].func.Equals(func))
				{
					arg1 = hyperlinkListeners[i].action;
					hyperlinkListeners.RemoveAt(i);
					break;
				}
			}

			// Reached when no record matched, for example when the function was never added under
			// this type or its record was already taken by an earlier remove.
			if (arg1 == null)
			{
				arg1 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
		}

		CALTAVIA.VirtualUIMan.RemoveChatHyperlinkClickListener(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Static; reads one number as the enum value and pushes the bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckELabelHyperlinkTypeLegal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
		bool o = CALTAVIA.VirtualUIMan.CheckELabelHyperlinkTypeLegal(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed overload for the list form. The list is read from slot 2 with GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringFormatChatHyperlinkParameters__ELabelHyperlinkType_IList_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
		System.Collections.Generic.IList<System.Object> arg1 = (System.Collections.Generic.IList<System.Object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<System.Object>));
		string o = CALTAVIA.VirtualUIMan.StringFormatChatHyperlinkParameters(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatcher for two arguments, checked from slot 1. The (type, string) pair is tried before
	/// (type, IList&lt;object&gt;). The list branch reads slot 2 with GetLuaObject, not
	/// GetNetObject. Any other count or type mix raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringFormatChatHyperlinkParameters(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ELabelHyperlinkType), typeof(System.String)))
		{
			CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			string o = CALTAVIA.VirtualUIMan.StringFormatChatHyperlinkParameters(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ELabelHyperlinkType), typeof(System.Collections.Generic.IList<object>)))
		{
			CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.IList<object> arg1 = (System.Collections.Generic.IList<object>)LuaScriptMgr.GetLuaObject(L, 2);
			string o = CALTAVIA.VirtualUIMan.StringFormatChatHyperlinkParameters(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.VirtualUIMan.StringFormatChatHyperlinkParameters");
			return 0;
		}
	}

	/// <summary>
	/// Fixed overload for the string form. Slot 2 is read with GetLuaString, while the dispatcher
	/// uses GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringFormatChatHyperlinkParameters__ELabelHyperlinkType_String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ELabelHyperlinkType arg0 = (CALTAVIA.ELabelHyperlinkType)(int)LuaScriptMgr.GetNumber(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string o = CALTAVIA.VirtualUIMan.StringFormatChatHyperlinkParameters(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static; takes one string and pushes the returned string[] with PushArray as a single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SplitData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string[] o = CALTAVIA.VirtualUIMan.SplitData(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Four slots: self, a ConfCost array read with GetArrayObject, a bool, and a number truncated
	/// to int. The bool result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCostAndCondition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.VirtualUIMan obj = (CALTAVIA.VirtualUIMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VirtualUIMan");
		CALTAVIA.ConfCost[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.CheckCostAndCondition(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Cached Type pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.VirtualUIMan);

	/// <summary>
	/// Pairs a hyperlink type and a Lua function with the closure built for them. C# delegate
	/// equality compares both method and target, and every closure built here has its own target
	/// object, so two closures over one Lua function never compare equal. Keeping the original
	/// closure lets remove hand back an identical delegate.
	/// </summary>
	private class HyperlinkListener
	{
		public CALTAVIA.ELabelHyperlinkType type;
		public LuaFunction func;
		public System.Action<System.String> action;
	}

	/// <summary>
	/// Static and shared by every call through this wrapper. Entries are added only for
	/// Lua-function listeners and leave only through a matching remove call.
	/// </summary>
	static System.Collections.Generic.List<HyperlinkListener> hyperlinkListeners = new System.Collections.Generic.List<HyperlinkListener>();
}
