/*
 * Exposes CALTAVIA.SettingsMan to Lua as the library FF.SettingsMan through static callbacks
 * registered with LuaScriptMgr. Register builds one table of method bindings and one of property
 * bindings, then passes both to RegisterLib with the wrapped type. Each callback follows the Lua
 * C-function convention: it reads arguments from the Lua stack L, converts them to .NET values,
 * calls the matching SettingsMan member, pushes any result and returns how many values it pushed.
 * Property getters find the target in stack slot 1, setters read the new value from slot 3, and
 * instance methods count self among their checked arguments.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Holds only static members, so nothing of this class is instantiated; the SettingsMan objects it
/// works on are the ones passed in from Lua or created by the New binding.
/// </summary>
public class FF_SettingsManWrap
{
	/// <summary>
	/// Has to run against a Lua state before any script uses FF.SettingsMan. Both tables are built
	/// locally and handed straight to RegisterLib, so exposing a new member means writing its
	/// callback below and also adding an entry here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua method name to the static callback that serves it. The Lua names
		// match the SettingsMan method names, except New, which maps to the constructor callback,
		// and GetClassType, which returns the wrapped System.Type.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("ClearLocalSetting", ClearLocalSetting),
			new LuaMethod("GetBundleQuality", GetBundleQuality),
			new LuaMethod("AddLoginedServer", AddLoginedServer),
			new LuaMethod("IsNewbieBattle1Finished", IsNewbieBattle1Finished),
			new LuaMethod("SetNewBieBattle1Finished", SetNewBieBattle1Finished),
			new LuaMethod("SetSkillCasted", SetSkillCasted),
			new LuaMethod("FirstTimeToCastSkill", FirstTimeToCastSkill),
			new LuaMethod("GetFightStatus", GetFightStatus),
			new LuaMethod("SetFightStatus", SetFightStatus),
			new LuaMethod("ReadLocal", ReadLocal),
			new LuaMethod("SaveLocal", SaveLocal),
			new LuaMethod("SaveGlobal", SaveGlobal),
			new LuaMethod("SaveAll", SaveAll),
			new LuaMethod("ReadGlobal", ReadGlobal),
			new LuaMethod("AudioLanguage", AudioLanguage),
			new LuaMethod("New", _CreateFF_SettingsMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a property name with a getter and a setter callback. A null getter
		// makes the name write-only from Lua, and a null setter makes it read-only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnSettingChanged", get_OnSettingChanged, set_OnSettingChanged),
			new LuaField("dataSaveLocal", get_dataSaveLocal, set_dataSaveLocal),
			new LuaField("dataSaveGlobal", get_dataSaveGlobal, set_dataSaveGlobal),
			new LuaField("savefile", get_savefile, null),
			new LuaField("ChatSetting", get_ChatSetting, set_ChatSetting),
			new LuaField("Fight", get_Fight, null),
			new LuaField("MainCityPlayerCount", get_MainCityPlayerCount, set_MainCityPlayerCount),
			new LuaField("ParticleSystemQuality", get_ParticleSystemQuality, set_ParticleSystemQuality),
			new LuaField("AntiAliasing", get_AntiAliasing, set_AntiAliasing),
			new LuaField("PostProcessorForScene", get_PostProcessorForScene, null),
			new LuaField("PostProcessorForAnim", get_PostProcessorForAnim, null),
			new LuaField("PostProcessorQuality", get_PostProcessorQuality, set_PostProcessorQuality),
			new LuaField("ShowFPS", get_ShowFPS, set_ShowFPS),
			new LuaField("MaxFPSValue", get_MaxFPSValue, set_MaxFPSValue),
			new LuaField("Resolution", get_Resolution, set_Resolution),
			new LuaField("GlobalSetting", get_GlobalSetting, set_GlobalSetting),
			new LuaField("OnlyShowTitle", get_OnlyShowTitle, set_OnlyShowTitle),
			new LuaField("ShadowQuality", get_ShadowQuality, set_ShadowQuality),
			new LuaField("PerformanceSettingsInited", get_PerformanceSettingsInited, set_PerformanceSettingsInited),
			new LuaField("PVPSpeedIndex", get_PVPSpeedIndex, set_PVPSpeedIndex),
			new LuaField("PVESpeedIndex", get_PVESpeedIndex, set_PVESpeedIndex),
			new LuaField("MusicEnabled", get_MusicEnabled, set_MusicEnabled),
			new LuaField("SoundEffectEnabled", get_SoundEffectEnabled, set_SoundEffectEnabled),
			new LuaField("VoiceSoundEnabled", get_VoiceSoundEnabled, set_VoiceSoundEnabled),
			new LuaField("CutAnimationEnabled", get_CutAnimationEnabled, set_CutAnimationEnabled),
			new LuaField("SetCutAnimationOn", get_SetCutAnimationOn, set_SetCutAnimationOn),
			new LuaField("FirstCGPlayed", get_FirstCGPlayed, set_FirstCGPlayed),
			new LuaField("AllowLoadResidentBundles", get_AllowLoadResidentBundles, set_AllowLoadResidentBundles),
			new LuaField("DEBUG_PrintBundleLoadLog", get_DEBUG_PrintBundleLoadLog, set_DEBUG_PrintBundleLoadLog),
			new LuaField("LastLoginRoleName", get_LastLoginRoleName, set_LastLoginRoleName),
			new LuaField("FurnaceSettingOption", get_FurnaceSettingOption, set_FurnaceSettingOption),
			new LuaField("PatchDownloadOnlyWifi", get_PatchDownloadOnlyWifi, set_PatchDownloadOnlyWifi),
			new LuaField("LoginedServersId", get_LoginedServersId, set_LoginedServersId),
			new LuaField("ChargeFirstAwardGetTime", get_ChargeFirstAwardGetTime, set_ChargeFirstAwardGetTime),
			new LuaField("LastEnterGroupBuyingTime", get_LastEnterGroupBuyingTime, set_LastEnterGroupBuyingTime),
			new LuaField("ChargeFirstOpened", get_ChargeFirstOpened, set_ChargeFirstOpened),
			new LuaField("ChargeFirstDungeonCompleted", get_ChargeFirstDungeonCompleted, set_ChargeFirstDungeonCompleted),
			new LuaField("FactionWarEnrollOpen", get_FactionWarEnrollOpen, set_FactionWarEnrollOpen),
			new LuaField("CellphoneBindViewed", get_CellphoneBindViewed, set_CellphoneBindViewed),
			new LuaField("ShowFactionFortuneDungeonTime", get_ShowFactionFortuneDungeonTime, set_ShowFactionFortuneDungeonTime),
			new LuaField("LastLoginTime", get_LastLoginTime, set_LastLoginTime),
			new LuaField("LastVipWeeklyGiftTime", get_LastVipWeeklyGiftTime, set_LastVipWeeklyGiftTime),
			new LuaField("TodayTopArenaNotifyViewed", get_TodayTopArenaNotifyViewed, set_TodayTopArenaNotifyViewed),
			new LuaField("Locale", null, set_Locale),
			new LuaField("StockDay", get_StockDay, set_StockDay),
			new LuaField("StockNewslastHours", get_StockNewslastHours, set_StockNewslastHours),
			new LuaField("QualitySettingOn", get_QualitySettingOn, set_QualitySettingOn),
			new LuaField("DeviceQualitySetting", get_DeviceQualitySetting, set_DeviceQualitySetting),
			new LuaField("SkillGfxOn", get_SkillGfxOn, set_SkillGfxOn),
			new LuaField("Vibrate", get_Vibrate, set_Vibrate),
			new LuaField("OverrideAutoUpdateSetting", get_OverrideAutoUpdateSetting, set_OverrideAutoUpdateSetting),
			new LuaField("AutoUpdateMode", get_AutoUpdateMode, set_AutoUpdateMode),
			new LuaField("ServerListMode", get_ServerListMode, set_ServerListMode),
			new LuaField("UnloadUIAssetBundle", get_UnloadUIAssetBundle, set_UnloadUIAssetBundle),
			new LuaField("AudioLanguageId", get_AudioLanguageId, set_AudioLanguageId),
			new LuaField("DailyGiftTime", get_DailyGiftTime, set_DailyGiftTime),
			new LuaField("DailyGiftId", get_DailyGiftId, set_DailyGiftId),
			new LuaField("DailyGiftDuration", get_DailyGiftDuration, set_DailyGiftDuration),
		};

		// Registers everything under the dotted name FF.SettingsMan for the CALTAVIA.SettingsMan
		// type. The final argument supplies CALTAVIA.Bean<SettingsMan>, a generic type closed over
		// this same class.
		LuaScriptMgr.RegisterLib(L, "FF.SettingsMan", typeof(CALTAVIA.SettingsMan), methods, fields, typeof(CALTAVIA.Bean<CALTAVIA.SettingsMan>));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls back into.
	/// Ahead-of-time targets need it on each LuaCSFunction entry point, which is why every callback
	/// below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_SettingsMan(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which is the number of arguments
		// given to New. For FF.SettingsMan.New() it is 0.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is supported. The object is built with the parameterless
		// constructor and pushed as the single result, so the callback returns 1.
		if (count == 0)
		{
			CALTAVIA.SettingsMan obj = new CALTAVIA.SettingsMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument, for example New(5) giving a count of 1, raises a Lua error with this
			// message. luaL_error does not return normally, so the trailing return 0 is not
			// reached on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.SettingsMan.New");
		}

		return 0;
	}

	/// <summary>
	/// Initialised once with the type, so GetClassType pushes the same System.Type for
	/// CALTAVIA.SettingsMan on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.SettingsMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Reads nothing from the stack. Whatever Lua passed is ignored, and exactly one value, the
		// Type, is returned.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSettingChanged(IntPtr L)
	{
		// Getters receive the indexed object in slot 1. GetLuaObject returns it as a plain object;
		// the cast below leaves null as null, but a non-null object of another type makes the cast
		// throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		// A null target is reported through NilTargetError, which is given the Lua-visible field
		// name.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnSettingChanged");
		LuaScriptMgr.Push(L, obj.OnSettingChanged);
		// One value is pushed, so the getter returns 1. Every getter in this class has this shape,
		// while every setter pushes nothing and returns 0.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataSaveLocal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dataSaveLocal");
		// Object-valued members such as this DataSaveLocal go out through PushObject, whereas
		// numbers, booleans and strings elsewhere use Push.
		LuaScriptMgr.PushObject(L, obj.dataSaveLocal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataSaveGlobal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dataSaveGlobal");
		LuaScriptMgr.PushObject(L, obj.dataSaveGlobal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_savefile(IntPtr L)
	{
		// savefile is read from the class, not an instance, so this getter never reads slot 1 and
		// needs no nil-target check.
		LuaScriptMgr.Push(L, CALTAVIA.SettingsMan.savefile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChatSetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChatSetting");
		// ChatSetting is handed out with PushObject, matching its setter, which reads a
		// DataChatSetting back through GetNetObject.
		LuaScriptMgr.PushObject(L, obj.ChatSetting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Fight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Fight");
		LuaScriptMgr.PushObject(L, obj.Fight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainCityPlayerCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MainCityPlayerCount");
		LuaScriptMgr.Push(L, obj.MainCityPlayerCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ParticleSystemQuality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ParticleSystemQuality");
		LuaScriptMgr.Push(L, obj.ParticleSystemQuality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AntiAliasing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AntiAliasing");
		LuaScriptMgr.Push(L, obj.AntiAliasing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PostProcessorForScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PostProcessorForScene");
		// PostProcessorForScene is read-only from Lua. Its current value goes out through Push,
		// and the fields table gives it no setter.
		LuaScriptMgr.Push(L, obj.PostProcessorForScene);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PostProcessorForAnim(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PostProcessorForAnim");
		LuaScriptMgr.Push(L, obj.PostProcessorForAnim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PostProcessorQuality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PostProcessorQuality");
		// Unlike the two PostProcessorFor members, PostProcessorQuality also has a setter, which
		// truncates the incoming Lua number to int.
		LuaScriptMgr.Push(L, obj.PostProcessorQuality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowFPS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowFPS");
		LuaScriptMgr.Push(L, obj.ShowFPS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxFPSValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxFPSValue");
		LuaScriptMgr.Push(L, obj.MaxFPSValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Resolution(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Resolution");
		LuaScriptMgr.Push(L, obj.Resolution);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GlobalSetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GlobalSetting");
		// GlobalSetting is a CALTAVIA.GlobalSettingType enum. Casting it to int first means Lua
		// sees its numeric value, which set_GlobalSetting turns back into the enum.
		LuaScriptMgr.Push(L, (int)obj.GlobalSetting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlyShowTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnlyShowTitle");
		LuaScriptMgr.Push(L, obj.OnlyShowTitle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShadowQuality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShadowQuality");
		// ShadowQuality is an int member pushed as a number. Its setter applies the same
		// double-to-int truncation as the other quality settings.
		LuaScriptMgr.Push(L, obj.ShadowQuality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PerformanceSettingsInited(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PerformanceSettingsInited");
		LuaScriptMgr.Push(L, obj.PerformanceSettingsInited);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVPSpeedIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PVPSpeedIndex");
		LuaScriptMgr.Push(L, obj.PVPSpeedIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVESpeedIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PVESpeedIndex");
		LuaScriptMgr.Push(L, obj.PVESpeedIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MusicEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MusicEnabled");
		LuaScriptMgr.Push(L, obj.MusicEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SoundEffectEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SoundEffectEnabled");
		LuaScriptMgr.Push(L, obj.SoundEffectEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VoiceSoundEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VoiceSoundEnabled");
		LuaScriptMgr.Push(L, obj.VoiceSoundEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CutAnimationEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CutAnimationEnabled");
		// CutAnimationEnabled and SetCutAnimationOn are two separate bool members, each with its
		// own getter and setter, so assigning one leaves the other as it is in this binding.
		LuaScriptMgr.Push(L, obj.CutAnimationEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SetCutAnimationOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SetCutAnimationOn");
		LuaScriptMgr.Push(L, obj.SetCutAnimationOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FirstCGPlayed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FirstCGPlayed");
		LuaScriptMgr.Push(L, obj.FirstCGPlayed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllowLoadResidentBundles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllowLoadResidentBundles");
		LuaScriptMgr.Push(L, obj.AllowLoadResidentBundles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEBUG_PrintBundleLoadLog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DEBUG_PrintBundleLoadLog");
		// DEBUG_PrintBundleLoadLog is exposed like any ordinary bool property, readable and
		// writable from Lua with no extra guard in this binding.
		LuaScriptMgr.Push(L, obj.DEBUG_PrintBundleLoadLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastLoginRoleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastLoginRoleName");
		LuaScriptMgr.Push(L, obj.LastLoginRoleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FurnaceSettingOption(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FurnaceSettingOption");
		LuaScriptMgr.Push(L, obj.FurnaceSettingOption);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PatchDownloadOnlyWifi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PatchDownloadOnlyWifi");
		LuaScriptMgr.Push(L, obj.PatchDownloadOnlyWifi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginedServersId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LoginedServersId");
		// PushList is used for the List<KeyValuePair<int, int>> instead of Push or PushObject, so
		// the list goes through LuaScriptMgr's list-specific push.
		LuaScriptMgr.PushList(L, obj.LoginedServersId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChargeFirstAwardGetTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeFirstAwardGetTime");
		// ChargeFirstAwardGetTime is a long. Its setter reads it with GetLong rather than through
		// the double-to-int path used for the int members.
		LuaScriptMgr.Push(L, obj.ChargeFirstAwardGetTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastEnterGroupBuyingTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastEnterGroupBuyingTime");
		LuaScriptMgr.Push(L, obj.LastEnterGroupBuyingTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChargeFirstOpened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeFirstOpened");
		LuaScriptMgr.Push(L, obj.ChargeFirstOpened);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChargeFirstDungeonCompleted(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeFirstDungeonCompleted");
		LuaScriptMgr.Push(L, obj.ChargeFirstDungeonCompleted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionWarEnrollOpen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionWarEnrollOpen");
		LuaScriptMgr.Push(L, obj.FactionWarEnrollOpen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CellphoneBindViewed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CellphoneBindViewed");
		LuaScriptMgr.Push(L, obj.CellphoneBindViewed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowFactionFortuneDungeonTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowFactionFortuneDungeonTime");
		LuaScriptMgr.Push(L, obj.ShowFactionFortuneDungeonTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastLoginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastLoginTime");
		LuaScriptMgr.Push(L, obj.LastLoginTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastVipWeeklyGiftTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastVipWeeklyGiftTime");
		LuaScriptMgr.Push(L, obj.LastVipWeeklyGiftTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TodayTopArenaNotifyViewed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TodayTopArenaNotifyViewed");
		LuaScriptMgr.Push(L, obj.TodayTopArenaNotifyViewed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StockDay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StockDay");
		LuaScriptMgr.Push(L, obj.StockDay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StockNewslastHours(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StockNewslastHours");
		LuaScriptMgr.Push(L, obj.StockNewslastHours);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QualitySettingOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "QualitySettingOn");
		LuaScriptMgr.Push(L, obj.QualitySettingOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceQualitySetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DeviceQualitySetting");
		// DeviceQualitySetting is a CALTAVIA.DeviceQuality enum pushed as its int value, the same
		// way the GlobalSetting getter works.
		LuaScriptMgr.Push(L, (int)obj.DeviceQualitySetting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillGfxOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillGfxOn");
		LuaScriptMgr.Push(L, obj.SkillGfxOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vibrate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Vibrate");
		LuaScriptMgr.Push(L, obj.Vibrate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OverrideAutoUpdateSetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OverrideAutoUpdateSetting");
		LuaScriptMgr.Push(L, obj.OverrideAutoUpdateSetting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoUpdateMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AutoUpdateMode");
		LuaScriptMgr.Push(L, obj.AutoUpdateMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerListMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ServerListMode");
		LuaScriptMgr.Push(L, obj.ServerListMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnloadUIAssetBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnloadUIAssetBundle");
		LuaScriptMgr.Push(L, obj.UnloadUIAssetBundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AudioLanguageId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AudioLanguageId");
		// AudioLanguageId is a numeric property. The separate AudioLanguage method, bound further
		// down, returns a string instead.
		LuaScriptMgr.Push(L, obj.AudioLanguageId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DailyGiftTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DailyGiftTime");
		LuaScriptMgr.Push(L, obj.DailyGiftTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DailyGiftId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DailyGiftId");
		LuaScriptMgr.Push(L, obj.DailyGiftId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DailyGiftDuration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DailyGiftDuration");
		// DailyGiftDuration and DailyGiftTime are longs, while DailyGiftId between them is an int,
		// so their setters use different readers.
		LuaScriptMgr.Push(L, obj.DailyGiftDuration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSettingChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnSettingChanged");

		// lua_type on slot 3 chooses the conversion. A Lua function gets wrapped in a new
		// delegate, and any other value is fetched as an existing CALTAVIA.FFAction.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 // Non-function values are fetched by type through GetNetObject and cast to FFAction.
			 // This is the path for a delegate object obtained earlier from the getter.
			 obj.OnSettingChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// ToLuaFunction turns the function in slot 3 into a LuaFunction reference that the
			// closure below captures. The Lua function therefore stays reachable for as long as
			// the delegate remains stored in OnSettingChanged.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper takes no parameters and calls the Lua function with none, discarding
			// anything it returns. Assigning again replaces the stored delegate rather than adding
			// a second handler.
			obj.OnSettingChanged = () => { func.Call(); };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataSaveLocal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dataSaveLocal");
		// Assigns the DataSaveLocal object fetched by type from slot 3 to the instance. The
		// previous object is replaced as a whole, not merged field by field.
		obj.dataSaveLocal = (CALTAVIA.DataSaveLocal)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataSaveLocal));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataSaveGlobal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dataSaveGlobal");
		// Replaces the DataSaveGlobal object in the same way that set_dataSaveLocal handles the
		// local one.
		obj.dataSaveGlobal = (CALTAVIA.DataSaveGlobal)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataSaveGlobal));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChatSetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChatSetting");
		obj.ChatSetting = (CALTAVIA.DataChatSetting)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataChatSetting));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MainCityPlayerCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MainCityPlayerCount");
		// GetNumber returns the Lua number as a double, and the int cast truncates toward zero:
		// 12.7 becomes 12 and -0.5 becomes 0. Numbers outside the int range do not convert to a
		// meaningful value.
		obj.MainCityPlayerCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ParticleSystemQuality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ParticleSystemQuality");
		// ParticleSystemQuality receives the integer part of the Lua number, so 2.99 is stored as
		// 2.
		obj.ParticleSystemQuality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AntiAliasing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AntiAliasing");
		// AntiAliasing goes through the same truncation, so 4.0 and 4.9 both arrive as 4.
		obj.AntiAliasing = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PostProcessorQuality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PostProcessorQuality");
		obj.PostProcessorQuality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowFPS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowFPS");
		// GetBoolean reads slot 3 as a boolean for ShowFPS. Every bool setter in this class uses
		// this same reader.
		obj.ShowFPS = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxFPSValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxFPSValue");
		// MaxFPSValue is truncated like the other ints, so a Lua value of 59.94 is stored as 59.
		obj.MaxFPSValue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Resolution(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Resolution");
		// Resolution is a plain int here, with no enum cast after the truncation, so any whole
		// number in int range is passed through.
		obj.Resolution = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GlobalSetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GlobalSetting");
		// The number is truncated to int and then cast to GlobalSettingType. C# accepts any int in
		// that cast, so 7 would be stored even if the enum declared no member with that value.
		obj.GlobalSetting = (CALTAVIA.GlobalSettingType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnlyShowTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnlyShowTitle");
		obj.OnlyShowTitle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShadowQuality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShadowQuality");
		obj.ShadowQuality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PerformanceSettingsInited(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PerformanceSettingsInited");
		obj.PerformanceSettingsInited = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVPSpeedIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PVPSpeedIndex");
		// Truncation is toward zero for negatives as well, so -1.9 gives PVPSpeedIndex -1, not -2.
		// PVESpeedIndex below behaves the same way.
		obj.PVPSpeedIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVESpeedIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PVESpeedIndex");
		obj.PVESpeedIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MusicEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MusicEnabled");
		obj.MusicEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SoundEffectEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SoundEffectEnabled");
		obj.SoundEffectEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VoiceSoundEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VoiceSoundEnabled");
		obj.VoiceSoundEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CutAnimationEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CutAnimationEnabled");
		obj.CutAnimationEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SetCutAnimationOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SetCutAnimationOn");
		// SetCutAnimationOn is a property in this binding: it is registered in the fields table
		// and written like any other bool, not called as a method.
		obj.SetCutAnimationOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FirstCGPlayed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FirstCGPlayed");
		obj.FirstCGPlayed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllowLoadResidentBundles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllowLoadResidentBundles");
		obj.AllowLoadResidentBundles = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DEBUG_PrintBundleLoadLog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DEBUG_PrintBundleLoadLog");
		obj.DEBUG_PrintBundleLoadLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastLoginRoleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastLoginRoleName");
		// GetString reads slot 3, and the result is assigned to LastLoginRoleName without any
		// other processing here.
		obj.LastLoginRoleName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FurnaceSettingOption(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FurnaceSettingOption");
		// FurnaceSettingOption is stored as a truncated int, so 3.5 becomes 3.
		obj.FurnaceSettingOption = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PatchDownloadOnlyWifi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PatchDownloadOnlyWifi");
		obj.PatchDownloadOnlyWifi = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LoginedServersId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LoginedServersId");
		// The list is fetched by type through GetNetObject and replaces the current list outright;
		// nothing here builds it from a Lua table.
		obj.LoginedServersId = (List<KeyValuePair<int, int>>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<KeyValuePair<int, int>>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChargeFirstAwardGetTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeFirstAwardGetTime");
		// GetLong reads slot 3 as a 64-bit value. Every long member here uses it:
		// ChargeFirstAwardGetTime, LastEnterGroupBuyingTime, ShowFactionFortuneDungeonTime,
		// LastLoginTime, LastVipWeeklyGiftTime, DailyGiftTime and DailyGiftDuration.
		obj.ChargeFirstAwardGetTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastEnterGroupBuyingTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastEnterGroupBuyingTime");
		obj.LastEnterGroupBuyingTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChargeFirstOpened(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeFirstOpened");
		obj.ChargeFirstOpened = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChargeFirstDungeonCompleted(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeFirstDungeonCompleted");
		obj.ChargeFirstDungeonCompleted = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionWarEnrollOpen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionWarEnrollOpen");
		obj.FactionWarEnrollOpen = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CellphoneBindViewed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CellphoneBindViewed");
		obj.CellphoneBindViewed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowFactionFortuneDungeonTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShowFactionFortuneDungeonTime");
		obj.ShowFactionFortuneDungeonTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastLoginTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastLoginTime");
		obj.LastLoginTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastVipWeeklyGiftTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastVipWeeklyGiftTime");
		obj.LastVipWeeklyGiftTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TodayTopArenaNotifyViewed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TodayTopArenaNotifyViewed");
		obj.TodayTopArenaNotifyViewed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Locale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Locale");
		// The string from slot 3 is assigned to Locale. Since no getter is registered, Lua code
		// that needs the value again has to keep its own copy.
		obj.Locale = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StockDay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StockDay");
		// StockDay and StockNewslastHours are both int members set through the truncating number
		// path.
		obj.StockDay = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StockNewslastHours(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StockNewslastHours");
		obj.StockNewslastHours = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_QualitySettingOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "QualitySettingOn");
		obj.QualitySettingOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeviceQualitySetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DeviceQualitySetting");
		// The value is truncated and then cast to CALTAVIA.DeviceQuality, like set_GlobalSetting.
		// Because the getter pushes it back as an int, the numeric value survives a round trip
		// through Lua.
		obj.DeviceQualitySetting = (CALTAVIA.DeviceQuality)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillGfxOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillGfxOn");
		obj.SkillGfxOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Vibrate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Vibrate");
		obj.Vibrate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OverrideAutoUpdateSetting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OverrideAutoUpdateSetting");
		obj.OverrideAutoUpdateSetting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoUpdateMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AutoUpdateMode");
		// AutoUpdateMode, like ServerListMode below, is stored as a plain int rather than an enum,
		// so no cast follows the truncation.
		obj.AutoUpdateMode = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ServerListMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ServerListMode");
		obj.ServerListMode = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnloadUIAssetBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnloadUIAssetBundle");
		obj.UnloadUIAssetBundle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AudioLanguageId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AudioLanguageId");
		// AudioLanguageId is written as a truncated int. Reading the AudioLanguage string method
		// is a separate call.
		obj.AudioLanguageId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DailyGiftTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DailyGiftTime");
		obj.DailyGiftTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DailyGiftId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DailyGiftId");
		// DailyGiftId uses the int path, unlike its neighbours DailyGiftTime and
		// DailyGiftDuration, which use GetLong.
		obj.DailyGiftId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DailyGiftDuration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DailyGiftDuration");
		obj.DailyGiftDuration = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// CheckArgsCount counts self, so obj:OnInit() arrives as exactly one stack value. A dot
		// call with no object, or any extra argument, fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the instance, given the library name FF.SettingsMan,
		// and the cast yields the SettingsMan to call.
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// The initialisation work lives in SettingsMan.OnInit. The binding only forwards the call
		// and pushes nothing.
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearLocalSetting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// Forwards to ClearLocalSetting with no arguments beyond self and returns no values to
		// Lua.
		obj.ClearLocalSetting();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBundleQuality(IntPtr L)
	{
		// Two stack values, self plus one argument, so obj:GetBundleQuality(3) passes the check,
		// while obj:GetBundleQuality() or a call with an extra argument does not.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// The argument is truncated to int before the call. The int result is then pushed as the
		// single return value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBundleQuality(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLoginedServer(IntPtr L)
	{
		// Three values are expected: self, a ConfServerMultipleLanguage in slot 2 and a
		// DataRoleRun in slot 3, passed in that order to match AddLoginedServer's parameters.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		CALTAVIA.ConfServerMultipleLanguage arg0 = (CALTAVIA.ConfServerMultipleLanguage)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfServerMultipleLanguage));
		CALTAVIA.DataRoleRun arg1 = (CALTAVIA.DataRoleRun)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataRoleRun));
		obj.AddLoginedServer(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNewbieBattle1Finished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// The DataServer in slot 2 is passed straight through, and the bool result is returned to
		// Lua as one value.
		CALTAVIA.DataServer arg0 = (CALTAVIA.DataServer)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataServer));
		bool o = obj.IsNewbieBattle1Finished(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNewBieBattle1Finished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		CALTAVIA.DataServer arg0 = (CALTAVIA.DataServer)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataServer));
		// Slot 3 holds the bool passed after the DataServer, as in
		// obj:SetNewBieBattle1Finished(server, true). The Lua name is spelled with a capital B,
		// unlike IsNewbieBattle1Finished.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetNewBieBattle1Finished(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillCasted(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// The argument arrives as a Lua number and is truncated to int. SetSkillCasted returns
		// nothing, so no results are pushed.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetSkillCasted(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FirstTimeToCastSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes the same truncated int argument as SetSkillCasted and returns the bool result as
		// one value.
		bool o = obj.FirstTimeToCastSkill(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// Takes no argument besides self. The FightStatus result is pushed as the enum itself,
		// unlike the GlobalSetting getter, which casts to int first.
		CALTAVIA.FightStatus o = obj.GetFightStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFightStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// The Lua number is truncated to int and cast to CALTAVIA.FightStatus, so Lua passes the
		// enum's numeric value. Any int is accepted by the cast.
		CALTAVIA.FightStatus arg0 = (CALTAVIA.FightStatus)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetFightStatus(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// ReadLocal, SaveLocal, SaveGlobal, SaveAll and ReadGlobal each take only self and return
		// nothing. The order in which reads and saves happen is left to the Lua caller.
		obj.ReadLocal();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// Forwards to SaveLocal after the one-argument check. The binding itself reports nothing
		// back to Lua.
		obj.SaveLocal();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveGlobal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// Forwards to SaveGlobal with the same single-argument check as SaveLocal.
		obj.SaveGlobal();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// Forwards to SaveAll. This binding calls only SaveAll and not SaveLocal or SaveGlobal
		// itself.
		obj.SaveAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadGlobal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// Forwards to ReadGlobal after checking that self is the only argument.
		obj.ReadGlobal();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AudioLanguage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SettingsMan obj = (CALTAVIA.SettingsMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.SettingsMan");
		// The string returned by AudioLanguage is pushed as the single result. This is a method
		// call, separate from the AudioLanguageId property.
		string o = obj.AudioLanguage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
