/*
 * Exposes Client.Character.TalkingNPC to Lua scripts. Register builds a table of method callbacks
 * and read-only field getters, then hands them to LuaScriptMgr.RegisterLib under the name
 * "Client.Character.TalkingNPC". Each callback reads its arguments from the Lua stack, forwards
 * the call to the C# object and returns how many results it pushed back. Instance methods find
 * their target at stack index 1. Register must run before scripts can call New or any listed
 * method, and GetClassType reads the shared static classType field.
 */
using System;
using LuaInterface;

public class Client_Character_TalkingNPCWrap
{
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua scripts use; "New" maps to the constructor
		// wrapper rather than to a method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetActorType", GetActorType),
			new LuaMethod("Talk", Talk),
			new LuaMethod("SetCasualActionEnabled", SetCasualActionEnabled),
			new LuaMethod("ShowTalkAction", ShowTalkAction),
			new LuaMethod("StopTalkAction", StopTalkAction),
			new LuaMethod("GetAutoSpeakRadius", GetAutoSpeakRadius),
			new LuaMethod("HasAutoSpeak", HasAutoSpeak),
			new LuaMethod("GetRandomAutoSpeak", GetRandomAutoSpeak),
			new LuaMethod("EnterAutoSpeak", EnterAutoSpeak),
			new LuaMethod("StartAutoSpeak", StartAutoSpeak),
			new LuaMethod("LeaveAutoSpeak", LeaveAutoSpeak),
			new LuaMethod("New", _CreateClient_Character_TalkingNPC),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Both fields pass null as the setter, so Lua can read TalkTemplate and
		// talkPresentTemplate but cannot assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TalkTemplate", get_TalkTemplate, null),
			new LuaField("talkPresentTemplate", get_talkPresentTemplate, null),
		};

		// The last argument names Client.Character.NPC as the base type for this registration.
		LuaScriptMgr.RegisterLib(L, "Client.Character.TalkingNPC", typeof(Client.Character.TalkingNPC), regs, fields, typeof(Client.Character.NPC));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_Character_TalkingNPC(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the six-argument form is accepted; any other count, such as New(core, 1), skips to
		// the error below.
		if (count == 6)
		{
			// Arguments are read by position: index 1 is the FightCore, 2 the integer, 3 the
			// string, 4 the template, 5 the skin and 6 the flag, in constructor order.
			CALTAVIA.Fight.FightCore arg0 = (CALTAVIA.Fight.FightCore)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.Fight.FightCore));
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			Metadata.TalkingNPCTemplate arg3 = (Metadata.TalkingNPCTemplate)LuaScriptMgr.GetNetObject(L, 4, typeof(Metadata.TalkingNPCTemplate));
			Client.Character.DataCharacterSkin arg4 = (Client.Character.DataCharacterSkin)LuaScriptMgr.GetNetObject(L, 5, typeof(Client.Character.DataCharacterSkin));
			System.Boolean arg5 = LuaScriptMgr.GetBoolean(L, 6);
			Client.Character.TalkingNPC obj = new Client.Character.TalkingNPC(arg0, arg1, arg2, arg3, arg4, arg5);
			// Pushing the new object and returning 1 tells Lua that one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error for the caller; the return 0 after it only satisfies the
		// C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: Client.Character.TalkingNPC.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Ignores any arguments and pushes the cached Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TalkTemplate(IntPtr L)
	{
		// The getter reads the instance from index 1, the value the field was accessed on.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)o;

		// A null instance is reported through NilTargetError, with the field name, before the
		// property is read.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "TalkTemplate");

		LuaScriptMgr.PushObject(L, obj.TalkTemplate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_talkPresentTemplate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "talkPresentTemplate");

		LuaScriptMgr.PushObject(L, obj.talkPresentTemplate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorType(IntPtr L)
	{
		// The count includes the instance itself, so a Lua call such as npc:GetActorType() passes
		// exactly one value and no extra arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		int o = obj.GetActorType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Talk(IntPtr L)
	{
		// Two values are expected: the instance at index 1 and the Character to talk to at index
		// 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		obj.Talk(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCasualActionEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetCasualActionEnabled(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTalkAction(IntPtr L)
	{
		// Three values are expected: the instance plus two strings, read from indices 2 and 3 in
		// that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowTalkAction(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopTalkAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.StopTalkAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAutoSpeakRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		float o = obj.GetAutoSpeakRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasAutoSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		bool o = obj.HasAutoSpeak();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRandomAutoSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		// Unlike the int and float results of GetActorType and GetAutoSpeakRadius, the template is
		// pushed with PushObject as a wrapped C# object.
		Metadata.TalkingNPCAutoSpeakTemplate o = obj.GetRandomAutoSpeak();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterAutoSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		// Methods without a result return 0, so Lua receives no return values.
		obj.EnterAutoSpeak();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartAutoSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		obj.StartAutoSpeak();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LeaveAutoSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.Character.TalkingNPC obj = (Client.Character.TalkingNPC)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.Character.TalkingNPC");
		obj.LeaveAutoSpeak();
		return 0;
	}

	/// <summary>
	/// Initialised once when the wrapper type is first used and shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(Client.Character.TalkingNPC);
}
