/*
 * Exposes the static audio engine to Lua scripts through LuaInterface. Register builds one table
 * of method callbacks and one of field getter/setter pairs, then registers both under the Lua name
 * "Unique.Audio.AudioEngine". A method callback reads its arguments from the Lua stack by
 * position, converts them to the C# types the engine member takes, and forwards the call. It
 * returns how many values it pushed back for Lua, which is 0 or 1. Overloaded engine members get a
 * dispatcher that picks the overload from the stack depth, plus suffixed entries that bind one
 * overload directly. The only state kept here is the cached Type; everything else reads or writes
 * the engine's static members.
 */
using System;
using LuaInterface;

public class Unique_Audio_AudioEngineWrap
{
	/// <summary>
	/// Must be called on a Lua state before scripts can reach any of these names; nothing else in
	/// this class registers itself.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts use with the callback that serves it. "StopAll"
		// and "PlayBGM" choose an overload by argument count, while the "__GameObject", "__String"
		// and "__String_String" entries each bind exactly one overload. "New" maps to a callback
		// that only raises an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("LateUpdate", LateUpdate),
			new LuaMethod("OnApplicationFocus", OnApplicationFocus),
			new LuaMethod("OnApplicationPause", OnApplicationPause),
			new LuaMethod("OnApplicationQuit", OnApplicationQuit),
			new LuaMethod("SetBasePath", SetBasePath),
			new LuaMethod("LoadInitBank", LoadInitBank),
			new LuaMethod("LoadBanks", LoadBanks),
			new LuaMethod("LoadDownloadedBankAndSetExternalBasePath", LoadDownloadedBankAndSetExternalBasePath),
			new LuaMethod("SetLanguage", SetLanguage),
			new LuaMethod("LoadFilePackage", LoadFilePackage),
			new LuaMethod("UnloadFilePackage", UnloadFilePackage),
			new LuaMethod("LoadExtraPackageAndBank", LoadExtraPackageAndBank),
			new LuaMethod("UnLoadExtraPackageAndBank", UnLoadExtraPackageAndBank),
			new LuaMethod("LoadBank", LoadBank),
			new LuaMethod("UnloadBank", UnloadBank),
			new LuaMethod("PostEvent", PostEvent),
			new LuaMethod("PauseEvent", PauseEvent),
			new LuaMethod("ResumeEvent", ResumeEvent),
			new LuaMethod("PauseAll", PauseAll),
			new LuaMethod("ResumeAll", ResumeAll),
			new LuaMethod("PauseBGM", PauseBGM),
			new LuaMethod("ResumeBGM", ResumeBGM),
			new LuaMethod("PostTrigger", PostTrigger),
			new LuaMethod("StopAll", StopAll),
			new LuaMethod("SetRTPCValue", SetRTPCValue),
			new LuaMethod("ResetRTPCValue", ResetRTPCValue),
			new LuaMethod("SetSwitch", SetSwitch),
			new LuaMethod("SetState", SetState),
			new LuaMethod("UpdateListener", UpdateListener),
			new LuaMethod("PlayBGM", PlayBGM),
			new LuaMethod("MuteBgm", MuteBgm),
			new LuaMethod("MuteSfx", MuteSfx),
			new LuaMethod("MuteVoice", MuteVoice),
			new LuaMethod("SetBgmVolume", SetBgmVolume),
			new LuaMethod("SetSfxVolume", SetSfxVolume),
			new LuaMethod("SetVoiceVolume", SetVoiceVolume),
			new LuaMethod("SetBGMState", SetBGMState),
			new LuaMethod("StopBGM", StopBGM),
			new LuaMethod("PlayBGV", PlayBGV),
			new LuaMethod("PlayBGVAntiInterrupt", PlayBGVAntiInterrupt),
			new LuaMethod("StopBGV", StopBGV),
			new LuaMethod("Play2DSound", Play2DSound),
			new LuaMethod("Stop2DSound", Stop2DSound),
			new LuaMethod("PlayStinger", PlayStinger),
			new LuaMethod("SetGlobalRTPCValue", SetGlobalRTPCValue),
			new LuaMethod("Suspend", Suspend),
			new LuaMethod("WakeUpFromSuspend", WakeUpFromSuspend),
			new LuaMethod("StopAll__GameObject", StopAll__GameObject),
			new LuaMethod("PlayBGM__String", PlayBGM__String),
			new LuaMethod("PlayBGM__String_String", PlayBGM__String_String),
			new LuaMethod("New", _CreateUnique_Audio_AudioEngine),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter and a setter that go straight to a static member of the
		// engine, so Lua reads and writes share state with C# callers of those members.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("useDefaultBGM", get_useDefaultBGM, set_useDefaultBGM),
			new LuaField("Enable", get_Enable, set_Enable),
			new LuaField("LastBGM", get_LastBGM, set_LastBGM),
			new LuaField("HasInitAudioEngine", get_HasInitAudioEngine, set_HasInitAudioEngine),
		};

		// The Lua name, the Type and both tables are handed over together; the final argument is
		// passed as null.
		LuaScriptMgr.RegisterLib(L, "Unique.Audio.AudioEngine", typeof(Unique.Audio.AudioEngine), regs, fields, null);
	}

	/// <summary>
	/// Cached once and pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(Unique.Audio.AudioEngine);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUnique_Audio_AudioEngine(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so calling New from Lua
		// fails and the class is reachable only through its static members; the return statement
		// only satisfies the C# signature.
		LuaDLL.luaL_error(L, "Unique.Audio.AudioEngine class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself, one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_useDefaultBGM(IntPtr L)
	{
		// Getters ignore the stack contents and push the current static value as a single result.
		LuaScriptMgr.Push(L, Unique.Audio.AudioEngine.useDefaultBGM);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		LuaScriptMgr.Push(L, Unique.Audio.AudioEngine.Enable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastBGM(IntPtr L)
	{
		LuaScriptMgr.Push(L, Unique.Audio.AudioEngine.LastBGM);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasInitAudioEngine(IntPtr L)
	{
		LuaScriptMgr.Push(L, Unique.Audio.AudioEngine.HasInitAudioEngine);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_useDefaultBGM(IntPtr L)
	{
		// Setters read the new value from stack position 3, not position 1 as the method callbacks
		// do; positions 1 and 2 are not read.
		Unique.Audio.AudioEngine.useDefaultBGM = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Enable(IntPtr L)
	{
		Unique.Audio.AudioEngine.Enable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastBGM(IntPtr L)
	{
		// Uses GetString here, while the method callbacks below read their strings with
		// GetLuaString.
		Unique.Audio.AudioEngine.LastBGM = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HasInitAudioEngine(IntPtr L)
	{
		Unique.Audio.AudioEngine.HasInitAudioEngine = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// CheckArgsCount requires exactly this many arguments, so a Lua call to Init with any
		// argument is rejected before the engine is touched.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.Init();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LateUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers arrive as double and are narrowed to float here, so a value such as 0.1
		// reaches the engine as the nearest float rather than the exact double.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		Unique.Audio.AudioEngine.LateUpdate(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnApplicationFocus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua value at position 1 is converted with GetBoolean before being forwarded.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Unique.Audio.AudioEngine.OnApplicationFocus(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnApplicationPause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Unique.Audio.AudioEngine.OnApplicationPause(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnApplicationQuit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.OnApplicationQuit();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBasePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Unique.Audio.AudioEngine.SetBasePath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadInitBank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.LoadInitBank();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadBanks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.LoadBanks();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadDownloadedBankAndSetExternalBasePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// One boolean argument is required; its meaning is decided entirely by the engine method.
		Unique.Audio.AudioEngine.LoadDownloadedBankAndSetExternalBasePath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetLanguage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.SetLanguage();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadFilePackage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Unique.Audio.AudioEngine.LoadFilePackage(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnloadFilePackage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Unique.Audio.AudioEngine.UnloadFilePackage(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadExtraPackageAndBank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObject fetches position 1 as the given .NET type and the result is cast to it, so
		// the object passed from Lua must be an instance that Lua already holds.
		CALTAVIA.ConfExtraResource.extraMusicPackage arg0 = (CALTAVIA.ConfExtraResource.extraMusicPackage)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfExtraResource.extraMusicPackage));
		bool o = Unique.Audio.AudioEngine.LoadExtraPackageAndBank(arg0);
		// The engine's boolean result is pushed, and returning 1 tells Lua that one value is on
		// the stack for the caller.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnLoadExtraPackageAndBank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfExtraResource.extraMusicPackage arg0 = (CALTAVIA.ConfExtraResource.extraMusicPackage)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfExtraResource.extraMusicPackage));
		bool o = Unique.Audio.AudioEngine.UnLoadExtraPackageAndBank(arg0);
		LuaScriptMgr.Push(L, o);
		// Same shape as the load callback: the boolean outcome is pushed and one result returned.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadBank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Both strings are taken in stack order, so the first Lua argument becomes the first
		// engine parameter.
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Unique.Audio.AudioEngine.LoadBank(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnloadBank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Unique.Audio.AudioEngine.UnloadBank(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PostEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The second argument must be a Unity GameObject; GetUnityObject reads it from position 2
		// as that type before the event name and object are forwarded.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		Unique.Audio.AudioEngine.PostEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PauseEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The GameObject is the only argument, read from position 1.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Unique.Audio.AudioEngine.PauseEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResumeEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Unique.Audio.AudioEngine.ResumeEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PauseAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.PauseAll();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResumeAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.ResumeAll();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PauseBGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.PauseBGM();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResumeBGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.ResumeBGM();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PostTrigger(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		// Same argument order as PostEvent: name first, then the GameObject.
		Unique.Audio.AudioEngine.PostTrigger(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopAll__GameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Binds the one-argument overload directly with an exact count check, while the StopAll
		// dispatcher below chooses between overloads.
		Unique.Audio.AudioEngine.StopAll(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopAll(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which for a plain call is the
		// argument count used to pick an overload.
		int count = LuaDLL.lua_gettop(L);

		// No arguments selects the parameterless overload, which takes no GameObject.
		if (count == 0)
		{
			Unique.Audio.AudioEngine.StopAll();
			return 0;
		}
		else if (count == 1)
		{
			// With one argument the value must be a GameObject for the per-object overload.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			Unique.Audio.AudioEngine.StopAll(arg0);
			return 0;
		}
		else
		{
			// Any other count, for example two arguments, raises a Lua error instead of calling
			// either overload.
			LuaDLL.luaL_error(L, "invalid arguments to method: Unique.Audio.AudioEngine.StopAll");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetRTPCValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Kept as double, unlike the float casts in the volume and global RTPC callbacks, so the
		// full Lua number precision reaches the engine.
		double arg1 = (double)LuaScriptMgr.GetNumber(L, 2);
		// The target GameObject comes last, after the parameter name and value.
		UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		Unique.Audio.AudioEngine.SetRTPCValue(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetRTPCValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		Unique.Audio.AudioEngine.ResetRTPCValue(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSwitch(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		// Two strings and then a GameObject, forwarded in the same order.
		Unique.Audio.AudioEngine.SetSwitch(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Takes two strings only, with no GameObject, unlike SetSwitch.
		Unique.Audio.AudioEngine.SetState(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// All three arguments must convert to Vector3 and are passed in stack order, positions 1
		// to 3.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
		Unique.Audio.AudioEngine.UpdateListener(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayBGM__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Binds the one-string overload directly with an exact count check; the PlayBGM dispatcher
		// reaches the same overload when given one argument.
		Unique.Audio.AudioEngine.PlayBGM(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayBGM(IntPtr L)
	{
		// The stack depth decides the overload: PlayBGM("x") calls the one-string version,
		// PlayBGM("x", "y") the two-string version.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Unique.Audio.AudioEngine.PlayBGM(arg0);
			return 0;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			Unique.Audio.AudioEngine.PlayBGM(arg0, arg1);
			return 0;
		}
		else
		{
			// Zero arguments or three or more land here and raise a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: Unique.Audio.AudioEngine.PlayBGM");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayBGM__String_String(IntPtr L)
	{
		// Exact two-argument binding of the same overload the dispatcher picks for a count of two.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Unique.Audio.AudioEngine.PlayBGM(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MuteBgm(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A single boolean is forwarded as is; the three mute callbacks differ only in the engine
		// member they call.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Unique.Audio.AudioEngine.MuteBgm(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MuteSfx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Unique.Audio.AudioEngine.MuteSfx(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MuteVoice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Unique.Audio.AudioEngine.MuteVoice(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBgmVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Narrowed from double to float like the other volume setters; the value is passed through
		// without range checks here.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		Unique.Audio.AudioEngine.SetBgmVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSfxVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		Unique.Audio.AudioEngine.SetSfxVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetVoiceVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		Unique.Audio.AudioEngine.SetVoiceVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBGMState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Unique.Audio.AudioEngine.SetBGMState(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopBGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.StopBGM();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayBGV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// One string argument, forwarded without a GameObject.
		Unique.Audio.AudioEngine.PlayBGV(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayBGVAntiInterrupt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Unlike PlayBGV, this variant also needs a GameObject at position 2.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		Unique.Audio.AudioEngine.PlayBGVAntiInterrupt(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopBGV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.StopBGV();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Play2DSound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Unique.Audio.AudioEngine.Play2DSound(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Stop2DSound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments, so a name cannot be passed to choose what to stop.
		Unique.Audio.AudioEngine.Stop2DSound();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayStinger(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Unique.Audio.AudioEngine.PlayStinger(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetGlobalRTPCValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The value is narrowed to float before the global parameter is set, unlike SetRTPCValue,
		// which keeps a double.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Unique.Audio.AudioEngine.SetGlobalRTPCValue(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Suspend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Suspend and WakeUpFromSuspend take no arguments and return nothing to Lua.
		Unique.Audio.AudioEngine.Suspend();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WakeUpFromSuspend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Unique.Audio.AudioEngine.WakeUpFromSuspend();
		return 0;
	}
}
