/*
 * Exposes the dialogue manager to Lua scripts under the name FF.DialogueMan. Register gives the
 * Lua state a table of named callbacks and two fields. Each callback reads its arguments off the
 * Lua stack, calls the matching member on the manager instance and pushes any result back. Every
 * instance method takes the manager itself at stack index 1, so its real arguments start at index
 * 2, and every argument count checked includes that self slot. A callback's return value is the
 * number of results it left on the stack: 1 when the member returns something, 0 otherwise.
 */
using System;
using LuaInterface;

public class FF_DialogueManWrap
{
	/// <summary>
	/// Type value returned to Lua by GetClassType; it is the same type Register passes as the class
	/// being bound.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DialogueMan);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback. NPCInteractWithTaskStep is listed three
		// times: once as a dispatcher that picks the overload by argument count, and once for each
		// overload under a suffixed name that goes straight to it. New constructs a separate
		// manager rather than returning an existing one.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsDialogueExecute", IsDialogueExecute),
			new LuaMethod("PushTalkNPCAutoSpeakDialogue", PushTalkNPCAutoSpeakDialogue),
			new LuaMethod("ShowTalkNPCAutoSpeakDialogue", ShowTalkNPCAutoSpeakDialogue),
			new LuaMethod("ShowDialogue", ShowDialogue),
			new LuaMethod("ShowAnimDialogue", ShowAnimDialogue),
			new LuaMethod("GetEffectiveDialogueInDB", GetEffectiveDialogueInDB),
			new LuaMethod("DialogueEffective", DialogueEffective),
			new LuaMethod("StopAllDialog", StopAllDialog),
			new LuaMethod("StopDialogue", StopDialogue),
			new LuaMethod("StopConflictDlg", StopConflictDlg),
			new LuaMethod("HasExeclusiveInterruptDlg", HasExeclusiveInterruptDlg),
			new LuaMethod("HasExclusiveDlg", HasExclusiveDlg),
			new LuaMethod("HasHeavyDialog", HasHeavyDialog),
			new LuaMethod("HasNPCNearby", HasNPCNearby),
			new LuaMethod("TryTalkToNearbyNPC", TryTalkToNearbyNPC),
			new LuaMethod("OnMainTownUIShow", OnMainTownUIShow),
			new LuaMethod("OnMainTownUIHide", OnMainTownUIHide),
			new LuaMethod("OnBeforeDestroy", OnBeforeDestroy),
			new LuaMethod("ClearNearbyNPCUnit", ClearNearbyNPCUnit),
			new LuaMethod("AddToShowedDialogueIds", AddToShowedDialogueIds),
			new LuaMethod("ClearShowedDialogueIds", ClearShowedDialogueIds),
			new LuaMethod("HasDialogueIdShowed", HasDialogueIdShowed),
			new LuaMethod("CurrentTutorialInfo", CurrentTutorialInfo),
			new LuaMethod("IsInteractingTaskWithNPC", IsInteractingTaskWithNPC),
			new LuaMethod("ShowSelectItemDialog", ShowSelectItemDialog),
			new LuaMethod("StartNPCCameraForNPCDialog", StartNPCCameraForNPCDialog),
			new LuaMethod("ResetNPCCameraForNPCDialog", ResetNPCCameraForNPCDialog),
			new LuaMethod("TryShowTaskInteractiveProcess", TryShowTaskInteractiveProcess),
			new LuaMethod("NPCInteractWithAcceptedTask", NPCInteractWithAcceptedTask),
			new LuaMethod("NPCInteractWithAcceptableTask", NPCInteractWithAcceptableTask),
			new LuaMethod("NPCInteractWithTaskStep", NPCInteractWithTaskStep),
			new LuaMethod("OnLuHanPicOver", OnLuHanPicOver),
			new LuaMethod("NPCInteractWithTaskStep__Int32_Character", NPCInteractWithTaskStep__Int32_Character),
			new LuaMethod("NPCInteractWithTaskStep__ConfTask_ConfTaskStep_Character", NPCInteractWithTaskStep__ConfTask_ConfTaskStep_Character),
			new LuaMethod("New", _CreateFF_DialogueMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Fields read and written with property syntax from Lua. OnNearbyNPCChange has both
		// accessors, while NearbyNPCUnit has a null setter, so this binding lets scripts read it
		// but gives them no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnNearbyNPCChange", get_OnNearbyNPCChange, set_OnNearbyNPCChange),
			new LuaField("NearbyNPCUnit", get_NearbyNPCUnit, null),
		};

		// Registers the method and field tables together under FF.DialogueMan, passing
		// Singleton<DialogueMan> as the base type of the bound class.
		LuaScriptMgr.RegisterLib(L, "FF.DialogueMan", typeof(CALTAVIA.DialogueMan), regs, fields, typeof(CALTAVIA.Singleton<CALTAVIA.DialogueMan>));
	}

	/// <summary>
	/// Marks this static method as callable from native Lua code, which ahead-of-time compiled
	/// runtimes need for any method handed over as a C function; every callback below carries the
	/// attribute for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DialogueMan(IntPtr L)
	{
		// New accepts no arguments. A call like FF.DialogueMan.New() has a stack top of 0 and
		// builds a fresh manager, while any argument at all falls into the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.DialogueMan obj = new CALTAVIA.DialogueMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error naming the method; the following return is there because the
			// method must still return an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DialogueMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One result: the cached type value, with no stack arguments read.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnNearbyNPCChange(IntPtr L)
	{
		// The target object sits at index 1. A nil target gives null after the cast, which is
		// reported through NilTargetError with the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnNearbyNPCChange");
		}

		// One result: the manager's current OnNearbyNPCChange delegate.
		LuaScriptMgr.Push(L, obj.OnNearbyNPCChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NearbyNPCUnit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "NearbyNPCUnit");
		}

		// One result: the manager's current NearbyNPCUnit, pushed as an object.
		LuaScriptMgr.PushObject(L, obj.NearbyNPCUnit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnNearbyNPCChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnNearbyNPCChange");
		}

		// The value being assigned is read from index 3, after the target at index 1 and the slot
		// at index 2.
		LuaTypes type = LuaDLL.lua_type(L, 3);

		// A Lua function is wrapped in a parameterless lambda so that it fits FFAction. Each time
		// the manager invokes the delegate, the Lua function is called with no arguments.
		if (type == LuaTypes.LUA_TFUNCTION)
		{
		LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnNearbyNPCChange = ()=>
			{
				func.Call();
			};
		}
		else
		{
		// Any value other than a Lua function is converted as an existing FFAction delegate and
		// stored as it is.
		obj.OnNearbyNPCChange = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		// Setters push nothing, so they report zero results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDialogueExecute(IntPtr L)
	{
		// Two slots: the manager at index 1 plus the dialogue id at index 2. Any other count is
		// rejected before the target is fetched.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Fetches the instance at index 1, using FF.DialogueMan as the name in its error report
		// when that slot does not hold a manager.
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// Lua numbers arrive as doubles, and the cast to int drops the fraction, so 12.9 becomes
		// 12 and -1.5 becomes -1. Every other int argument in this class is read the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsDialogueExecute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PushTalkNPCAutoSpeakDialogue(IntPtr L)
	{
		// Four slots: self, an auto-speak template, a UI listener and a character, read in that
		// order from indexes 2 to 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		Metadata.TalkingNPCAutoSpeakTemplate arg0 = (Metadata.TalkingNPCAutoSpeakTemplate)LuaScriptMgr.GetNetObject(L, 2, typeof(Metadata.TalkingNPCAutoSpeakTemplate));
		CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
		Client.Character.Character arg2 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 4, typeof(Client.Character.Character));
		obj.PushTalkNPCAutoSpeakDialogue(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTalkNPCAutoSpeakDialogue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// Takes only self and pushes nothing back.
		obj.ShowTalkNPCAutoSpeakDialogue();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowDialogue(IntPtr L)
	{
		// Four slots: self, a dialogue id, a UI listener and a character. The created Dialogue is
		// pushed back, so a script can later pass it to StopDialogue or StopConflictDlg.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.UINodeEventListener));
		Client.Character.Character arg2 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 4, typeof(Client.Character.Character));
		CALTAVIA.Dialogue o = obj.ShowDialogue(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAnimDialogue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		// The second argument is read as a Lua string rather than a number or object.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Unity.UINodeEventListener arg2 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 4, typeof(CALTAVIA.Unity.UINodeEventListener));
		// The boolean result of ShowAnimDialogue is pushed back as the single return value.
		bool o = obj.ShowAnimDialogue(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectiveDialogueInDB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// One int result, pushed back to Lua as a number.
		int o = obj.GetEffectiveDialogueInDB(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DialogueEffective(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// One boolean result for the id given at index 2.
		bool o = obj.DialogueEffective(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAllDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// Takes only self and pushes nothing back.
		obj.StopAllDialog();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopDialogue(IntPtr L)
	{
		// Three slots: self, the Dialogue to stop, and a boolean flag that is forwarded unchanged.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		CALTAVIA.Dialogue arg0 = (CALTAVIA.Dialogue)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Dialogue));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.StopDialogue(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopConflictDlg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// Expects the Dialogue object at index 2, for example one returned earlier by
		// ShowDialogue.
		CALTAVIA.Dialogue arg0 = (CALTAVIA.Dialogue)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Dialogue));
		obj.StopConflictDlg(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasExeclusiveInterruptDlg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// Takes only self and pushes one boolean; HasExclusiveDlg, HasHeavyDialog and HasNPCNearby
		// below follow the same shape.
		bool o = obj.HasExeclusiveInterruptDlg();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasExclusiveDlg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		bool o = obj.HasExclusiveDlg();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHeavyDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		bool o = obj.HasHeavyDialog();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasNPCNearby(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		bool o = obj.HasNPCNearby();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryTalkToNearbyNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// TryTalkToNearbyNPC and the lifecycle hooks that follow take only self and push nothing,
		// so they return zero results.
		obj.TryTalkToNearbyNPC();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMainTownUIShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		obj.OnMainTownUIShow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMainTownUIHide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		obj.OnMainTownUIHide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBeforeDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		obj.OnBeforeDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearNearbyNPCUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		obj.ClearNearbyNPCUnit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToShowedDialogueIds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// The id is truncated to an int before being handed to AddToShowedDialogueIds.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddToShowedDialogueIds(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearShowedDialogueIds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		obj.ClearShowedDialogueIds();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasDialogueIdShowed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// One boolean result for the id read from index 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.HasDialogueIdShowed(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurrentTutorialInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// One result: a string, pushed as a Lua string.
		string o = obj.CurrentTutorialInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInteractingTaskWithNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		// Takes only self and pushes one boolean.
		bool o = obj.IsInteractingTaskWithNPC();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSelectItemDialog(IntPtr L)
	{
		// Three slots: self, a character at index 2 and an NPC template at index 3; nothing is
		// returned.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		Metadata.TalkingNPCTemplate arg1 = (Metadata.TalkingNPCTemplate)LuaScriptMgr.GetNetObject(L, 3, typeof(Metadata.TalkingNPCTemplate));
		obj.ShowSelectItemDialog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartNPCCameraForNPCDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 2, typeof(Client.Character.Character));
		// Three slots: self, a character and a boolean flag that is forwarded unchanged.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.StartNPCCameraForNPCDialog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetNPCCameraForNPCDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		obj.ResetNPCCameraForNPCDialog();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryShowTaskInteractiveProcess(IntPtr L)
	{
		// Three slots: self, an int at index 2 and a character at index 3; nothing is returned.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.Character.Character arg1 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character));
		obj.TryShowTaskInteractiveProcess(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NPCInteractWithAcceptedTask(IntPtr L)
	{
		// Four slots: self, an int, a character and a boolean. The boolean result is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.Character.Character arg1 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool o = obj.NPCInteractWithAcceptedTask(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NPCInteractWithAcceptableTask(IntPtr L)
	{
		// Same inputs as the first three slots of NPCInteractWithAcceptedTask, but there is no
		// flag and no result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.Character.Character arg1 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character));
		obj.NPCInteractWithAcceptableTask(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NPCInteractWithTaskStep__Int32_Character(IntPtr L)
	{
		// Matches the three-slot branch of the NPCInteractWithTaskStep dispatcher, but with an
		// exact count check instead of a branch.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Client.Character.Character arg1 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character));
		bool o = obj.NPCInteractWithTaskStep(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NPCInteractWithTaskStep(IntPtr L)
	{
		// The overload is chosen by argument count alone. Three slots select the (int, Character)
		// overload and four select (ConfTask, ConfTaskStep, Character). The arguments are then
		// read as the chosen branch expects them.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			Client.Character.Character arg1 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 3, typeof(Client.Character.Character));
			bool o = obj.NPCInteractWithTaskStep(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
			CALTAVIA.ConfTask arg0 = (CALTAVIA.ConfTask)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfTask));
			CALTAVIA.ConfTaskStep arg1 = (CALTAVIA.ConfTaskStep)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfTaskStep));
			Client.Character.Character arg2 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 4, typeof(Client.Character.Character));
			bool o = obj.NPCInteractWithTaskStep(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any count other than 3 or 4 reaches this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DialogueMan.NPCInteractWithTaskStep");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NPCInteractWithTaskStep__ConfTask_ConfTaskStep_Character(IntPtr L)
	{
		// Matches the four-slot branch of the NPCInteractWithTaskStep dispatcher, but with an
		// exact count check instead of a branch.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		CALTAVIA.ConfTask arg0 = (CALTAVIA.ConfTask)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfTask));
		CALTAVIA.ConfTaskStep arg1 = (CALTAVIA.ConfTaskStep)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfTaskStep));
		Client.Character.Character arg2 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 4, typeof(Client.Character.Character));
		bool o = obj.NPCInteractWithTaskStep(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLuHanPicOver(IntPtr L)
	{
		// Takes only self and pushes nothing back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DialogueMan obj = (CALTAVIA.DialogueMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DialogueMan");
		obj.OnLuHanPicOver();
		return 0;
	}
}
