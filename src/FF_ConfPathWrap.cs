/*
 * Exposes the C# path configuration type CALTAVIA.ConfPath to Lua scripts as the library
 * "FF.ConfPath". Register builds one table of callable functions and one of read-only fields, and
 * hands both to LuaScriptMgr.RegisterLib; each entry pairs a Lua-visible name with a static
 * callback in this class. Every callback has the same shape: read arguments off the Lua stack,
 * call the matching ConfPath member, push the result and return the number of values pushed.
 * Instance members expect the target object at stack index 1, while static members take their
 * arguments from index 1 onward. Some field getters push string literals instead of reading the
 * object, and a static Type field backs GetClassType.
 */
using System;
using LuaInterface;

public class FF_ConfPathWrap
{
	/// <summary>
	/// Scripts see only the string literals in these two tables, so a Lua name can differ from its
	/// C# callback, as with "New" mapped to _CreateFF_ConfPath. Renaming a string here breaks Lua
	/// callers even though the C# side still compiles. None of the names below are reachable from
	/// Lua until this method has run against the given state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The first twenty-two entries are instance methods that read the ConfPath object at index
		// 1, so Lua calls them with colon syntax, e.g. obj:GetNavimeshFile(name). The six path and
		// locale helpers from ChangeToExternalPath through IsBootLocaleFile are static and take
		// their argument at index 1, so Lua calls them with dot syntax on the library.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ExternalIdQueryFile", ExternalIdQueryFile),
			new LuaMethod("GetExternalLogFile", GetExternalLogFile),
			new LuaMethod("GetLocalSaveFolder", GetLocalSaveFolder),
			new LuaMethod("GetGlobalSaveFolder", GetGlobalSaveFolder),
			new LuaMethod("IsExtractedFileRemovedByUser", IsExtractedFileRemovedByUser),
			new LuaMethod("GetNavimeshFile", GetNavimeshFile),
			new LuaMethod("GetOrdinaryExternalFirstFile", GetOrdinaryExternalFirstFile),
			new LuaMethod("FormatXMLFile", FormatXMLFile),
			new LuaMethod("GetDependListFile", GetDependListFile),
			new LuaMethod("GetMainDependListFile", GetMainDependListFile),
			new LuaMethod("GetResourceRevFile", GetResourceRevFile),
			new LuaMethod("AudioVoicePck", AudioVoicePck),
			new LuaMethod("AudioVoiceDlPck", AudioVoiceDlPck),
			new LuaMethod("InternalVideoFile", InternalVideoFile),
			new LuaMethod("ExternalVideoFile", ExternalVideoFile),
			new LuaMethod("GetHtmlFile", GetHtmlFile),
			new LuaMethod("GetVideoFile", GetVideoFile),
			new LuaMethod("GetSubtitleFile", GetSubtitleFile),
			new LuaMethod("GetDllPatchFilePath", GetDllPatchFilePath),
			new LuaMethod("GetConfigPatchFilePath", GetConfigPatchFilePath),
			new LuaMethod("ChangeToExternalPath", ChangeToExternalPath),
			new LuaMethod("ChangeToInternalPath", ChangeToInternalPath),
			new LuaMethod("IsExternalPath", IsExternalPath),
			new LuaMethod("IsInternalPath", IsInternalPath),
			new LuaMethod("IsLocaleFile", IsLocaleFile),
			new LuaMethod("IsBootLocaleFile", IsBootLocaleFile),
			new LuaMethod("New", _CreateFF_ConfPath),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every entry passes null as the setter, so this wrapper supplies only a read callback for
		// each name and no assignment callback. Most getters read a ConfPath object from index 1.
		// Instance reads nothing from the stack, and the literal-valued names such as GlobalFont
		// or verFile ignore the stack as well.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("GlobalBundleShareCode", get_GlobalBundleShareCode, null),
			new LuaField("GlobalFont", get_GlobalFont, null),
			new LuaField("GlobalDynamicFont", get_GlobalDynamicFont, null),
			new LuaField("GlobalBundles", get_GlobalBundles, null),
			new LuaField("ColorPaletteResourceName", get_ColorPaletteResourceName, null),
			new LuaField("ShaderData", get_ShaderData, null),
			new LuaField("chat_record_public_rootPath", get_chat_record_public_rootPath, null),
			new LuaField("chat_record_private_rootPath", get_chat_record_private_rootPath, null),
			new LuaField("chat_record_speech_data_name_format", get_chat_record_speech_data_name_format, null),
			new LuaField("chat_record_normal_data_name_format", get_chat_record_normal_data_name_format, null),
			new LuaField("verFile", get_verFile, null),
			new LuaField("contentsFile", get_contentsFile, null),
			new LuaField("google_play_download_record", get_google_play_download_record, null),
			new LuaField("patchVersionFile", get_patchVersionFile, null),
			new LuaField("GetExternalDeadLockFile", get_GetExternalDeadLockFile, null),
			new LuaField("Instance", get_Instance, null),
			new LuaField("AndroidNakedPackage", get_AndroidNakedPackage, null),
			new LuaField("AndroidSmallPackage", get_AndroidSmallPackage, null),
			new LuaField("InternalQuickCmdFolder", get_InternalQuickCmdFolder, null),
			new LuaField("ExternalLogFolder", get_ExternalLogFolder, null),
			new LuaField("InitialLocaleFolder", get_InitialLocaleFolder, null),
			new LuaField("LocalePattern", get_LocalePattern, null),
			new LuaField("BootLocalePattern", get_BootLocalePattern, null),
			new LuaField("SensitiveWordsFile", get_SensitiveWordsFile, null),
			new LuaField("SensitiveNamesFile", get_SensitiveNamesFile, null),
			new LuaField("SensitiveBarragesfile", get_SensitiveBarragesfile, null),
			new LuaField("AppStoreAuditFolder", get_AppStoreAuditFolder, null),
			new LuaField("BootLocaleFolder", get_BootLocaleFolder, null),
			new LuaField("ExternalCrashLogFolder", get_ExternalCrashLogFolder, null),
			new LuaField("ExternalXMLConfigFolder", get_ExternalXMLConfigFolder, null),
			new LuaField("ExternalXMLConfigOverrideFolder", get_ExternalXMLConfigOverrideFolder, null),
			new LuaField("ExampleExternalXMLConfigFolder", get_ExampleExternalXMLConfigFolder, null),
			new LuaField("BootConfigFolder", get_BootConfigFolder, null),
			new LuaField("ExampleBootConfigFolder", get_ExampleBootConfigFolder, null),
			new LuaField("InitialBinaryConfigFolder", get_InitialBinaryConfigFolder, null),
			new LuaField("InitialEditorPatchXMLConfigFolder", get_InitialEditorPatchXMLConfigFolder, null),
			new LuaField("ExternalFightStatsFolder", get_ExternalFightStatsFolder, null),
			new LuaField("AtlasInfoFilePath", get_AtlasInfoFilePath, null),
			new LuaField("ExternalLuaConfigFile", get_ExternalLuaConfigFile, null),
			new LuaField("ExternalLuaBinFile", get_ExternalLuaBinFile, null),
			new LuaField("AllBundleRoot", get_AllBundleRoot, null),
			new LuaField("AllBundleFolders", get_AllBundleFolders, null),
			new LuaField("ExternalAssetsDir", get_ExternalAssetsDir, null),
			new LuaField("MainBundleFolder", get_MainBundleFolder, null),
			new LuaField("InitLoadingBundles", get_InitLoadingBundles, null),
			new LuaField("InitLoadingBundlesExternal", get_InitLoadingBundlesExternal, null),
			new LuaField("NonBundleFolders", get_NonBundleFolders, null),
			new LuaField("CustomVoicePackage", get_CustomVoicePackage, null),
			new LuaField("AutoUpdatePath", get_AutoUpdatePath, null),
			new LuaField("GooglePlayBaseListFile", get_GooglePlayBaseListFile, null),
			new LuaField("UpdateListFile", get_UpdateListFile, null),
			new LuaField("InternalUpdateListFile", get_InternalUpdateListFile, null),
			new LuaField("ExternalUpdateListFile", get_ExternalUpdateListFile, null),
			new LuaField("UpdateAppFile", get_UpdateAppFile, null),
			new LuaField("NonBundlePostfixes", get_NonBundlePostfixes, null),
			new LuaField("EditorOnlyBundles", get_EditorOnlyBundles, null),
			new LuaField("InternalAudioFolder", get_InternalAudioFolder, null),
			new LuaField("ExternalAudioFolder", get_ExternalAudioFolder, null),
			new LuaField("ShortAudioFolder", get_ShortAudioFolder, null),
			new LuaField("GooglePlayAudioFile", get_GooglePlayAudioFile, null),
			new LuaField("PatchInfoFile", get_PatchInfoFile, null),
			new LuaField("UnzipRecordFile", get_UnzipRecordFile, null),
			new LuaField("UpdateXML", get_UpdateXML, null),
			new LuaField("PatchdownloadXML", get_PatchdownloadXML, null),
			new LuaField("DebugXML", get_DebugXML, null),
			new LuaField("PackExclude", get_PackExclude, null),
			new LuaField("DllHistoryFile", get_DllHistoryFile, null),
			new LuaField("ConfigHistoryFile", get_ConfigHistoryFile, null),
			new LuaField("DllApkDll", get_DllApkDll, null),
			new LuaField("ConfigFullFile", get_ConfigFullFile, null),
			new LuaField("PatchForUpdateDir", get_PatchForUpdateDir, null),
			new LuaField("DllApkPatchDir", get_DllApkPatchDir, null),
		};

		// Registers both tables under the dotted library name "FF.ConfPath", passing the ConfPath
		// type and object as the base type. The instance methods below pass the same "FF.ConfPath"
		// string to GetNetObjectSelf.
		LuaScriptMgr.RegisterLib(L, "FF.ConfPath", typeof(CALTAVIA.ConfPath), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native code calls back into. Under
	/// ahead-of-time compilation, such as IL2CPP on iOS, a managed method handed to native Lua as a
	/// function pointer needs this attribute. Every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfPath(IntPtr L)
	{
		// lua_gettop returns how many values were passed to this function. FF.ConfPath.New() gives
		// 0 and succeeds. FF.ConfPath:New() passes the library table as an argument, gives 1, and
		// takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// Creates a new object through the parameterless constructor; it is created
			// independently of whatever the Instance field returns. It is pushed as a wrapped C#
			// object, and one result is reported.
			CALTAVIA.ConfPath obj = new CALTAVIA.ConfPath();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than zero is rejected, and the message names the Lua-facing
			// function "FF.ConfPath.New". luaL_error raises the Lua error; the zero returned only
			// states that nothing was pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfPath.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Takes no arguments and ignores anything on the stack. It pushes the Type held in
		// classType, which is typeof(CALTAVIA.ConfPath), as a single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GlobalBundleShareCode(IntPtr L)
	{
		// This value is pushed as a string literal rather than read from a ConfPath member, so no
		// target object is needed. A nil or missing self still yields "share_code". Editing the
		// value on the C# side does not change what Lua sees unless this literal is edited too.
		LuaScriptMgr.Push(L, "share_code");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GlobalFont(IntPtr L)
	{
		// Literal like GlobalBundleShareCode: the stack is not read, and the result is always
		// "font".
		LuaScriptMgr.Push(L, "font");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GlobalDynamicFont(IntPtr L)
	{
		// Literal getter. It always pushes "dynfont", whatever the target.
		LuaScriptMgr.Push(L, "dynfont");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GlobalBundles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GlobalBundles");
		// GlobalBundles is pushed through PushArray rather than Push, so Lua receives it through
		// the array path. The other array-valued fields (AllBundleFolders, InitLoadingBundles,
		// InitLoadingBundlesExternal, NonBundleFolders, AutoUpdatePath and NonBundlePostfixes) use
		// the same path.
		LuaScriptMgr.PushArray(L, obj.GlobalBundles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColorPaletteResourceName(IntPtr L)
	{
		// Literal getter; the target is ignored and the result is "palettedata".
		LuaScriptMgr.Push(L, "palettedata");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShaderData(IntPtr L)
	{
		// Literal getter; the target is ignored and the result is "shaderdata".
		LuaScriptMgr.Push(L, "shaderdata");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chat_record_public_rootPath(IntPtr L)
	{
		// Literal folder name for the public chat record root. Lua receives the bare name
		// "public", not a joined path.
		LuaScriptMgr.Push(L, "public");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chat_record_private_rootPath(IntPtr L)
	{
		// Literal folder name for the private chat record root. It is "private", and like the
		// public one it is a bare name with no separators.
		LuaScriptMgr.Push(L, "private");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chat_record_speech_data_name_format(IntPtr L)
	{
		// The braces are .NET composite-format placeholders, not Lua string.format specifiers, so
		// Lua must substitute them by other means. For example, string.Format with "a", "b", "c"
		// gives "a_b_c.dat". Three values are expected, in this order.
		LuaScriptMgr.Push(L, "{0}_{1}_{2}.dat");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chat_record_normal_data_name_format(IntPtr L)
	{
		// One-placeholder pattern. Substituting "room1" for {0} gives "room1.chat".
		LuaScriptMgr.Push(L, "{0}.chat");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verFile(IntPtr L)
	{
		// Literal file name "ver.txt", returned without any folder prefix.
		LuaScriptMgr.Push(L, "ver.txt");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_contentsFile(IntPtr L)
	{
		// Literal file name "contents.txt", without any folder prefix.
		LuaScriptMgr.Push(L, "contents.txt");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_google_play_download_record(IntPtr L)
	{
		// Literal file name "download_record.txt", without any folder prefix.
		LuaScriptMgr.Push(L, "download_record.txt");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_patchVersionFile(IntPtr L)
	{
		// Literal file name "patch.txt", without any folder prefix.
		LuaScriptMgr.Push(L, "patch.txt");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetExternalDeadLockFile(IntPtr L)
	{
		// Object-backed getters start here. GetLuaObject fetches the C# object behind stack index
		// 1. A nil target casts to null and reaches NilTargetError with the field name for the
		// message. A non-null object of another type fails the cast with InvalidCastException
		// instead.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GetExternalDeadLockFile");
		// Although its name starts with Get, this is registered as a field, so Lua reads
		// obj.GetExternalDeadLockFile without calling it.
		LuaScriptMgr.Push(L, obj.GetExternalDeadLockFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads the static ConfPath.Instance and pushes it with PushObject. Because nothing is
		// read from the stack, FF.ConfPath.Instance works without any object at hand.
		LuaScriptMgr.PushObject(L, CALTAVIA.ConfPath.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AndroidNakedPackage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AndroidNakedPackage");
		// Same pattern as the other object-backed getters. A nil target reports
		// "AndroidNakedPackage", and the value is pushed through Push as a single result.
		LuaScriptMgr.Push(L, obj.AndroidNakedPackage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AndroidSmallPackage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AndroidSmallPackage");
		// Reads AndroidSmallPackage from the object at index 1. The nil check names this field, so
		// errors identify which read failed.
		LuaScriptMgr.Push(L, obj.AndroidSmallPackage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InternalQuickCmdFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InternalQuickCmdFolder");
		// Object-backed read of InternalQuickCmdFolder. The result is whatever the instance holds
		// at the moment of the call, not a value captured at registration.
		LuaScriptMgr.Push(L, obj.InternalQuickCmdFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalLogFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalLogFolder");
		LuaScriptMgr.Push(L, obj.ExternalLogFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialLocaleFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitialLocaleFolder");
		LuaScriptMgr.Push(L, obj.InitialLocaleFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LocalePattern(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LocalePattern");
		// LocalePattern and BootLocalePattern are only read here. The static IsLocaleFile and
		// IsBootLocaleFile further down are separate entry points that take a path string.
		LuaScriptMgr.Push(L, obj.LocalePattern);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BootLocalePattern(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BootLocalePattern");
		LuaScriptMgr.Push(L, obj.BootLocalePattern);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SensitiveWordsFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SensitiveWordsFile");
		LuaScriptMgr.Push(L, obj.SensitiveWordsFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SensitiveNamesFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SensitiveNamesFile");
		LuaScriptMgr.Push(L, obj.SensitiveNamesFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SensitiveBarragesfile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SensitiveBarragesfile");
		// The Lua name keeps the lowercase "file" of the C# member SensitiveBarragesfile, so
		// scripts must spell it exactly this way.
		LuaScriptMgr.Push(L, obj.SensitiveBarragesfile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppStoreAuditFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AppStoreAuditFolder");
		LuaScriptMgr.Push(L, obj.AppStoreAuditFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BootLocaleFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BootLocaleFolder");
		LuaScriptMgr.Push(L, obj.BootLocaleFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalCrashLogFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalCrashLogFolder");
		LuaScriptMgr.Push(L, obj.ExternalCrashLogFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalXMLConfigFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalXMLConfigFolder");
		// Object-backed read of ExternalXMLConfigFolder. The Override and Example variants that
		// follow use the same pattern, each naming itself in its nil error.
		LuaScriptMgr.Push(L, obj.ExternalXMLConfigFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalXMLConfigOverrideFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalXMLConfigOverrideFolder");
		LuaScriptMgr.Push(L, obj.ExternalXMLConfigOverrideFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExampleExternalXMLConfigFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExampleExternalXMLConfigFolder");
		LuaScriptMgr.Push(L, obj.ExampleExternalXMLConfigFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BootConfigFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BootConfigFolder");
		LuaScriptMgr.Push(L, obj.BootConfigFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExampleBootConfigFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExampleBootConfigFolder");
		LuaScriptMgr.Push(L, obj.ExampleBootConfigFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialBinaryConfigFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitialBinaryConfigFolder");
		LuaScriptMgr.Push(L, obj.InitialBinaryConfigFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialEditorPatchXMLConfigFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitialEditorPatchXMLConfigFolder");
		LuaScriptMgr.Push(L, obj.InitialEditorPatchXMLConfigFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalFightStatsFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalFightStatsFolder");
		LuaScriptMgr.Push(L, obj.ExternalFightStatsFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AtlasInfoFilePath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AtlasInfoFilePath");
		LuaScriptMgr.Push(L, obj.AtlasInfoFilePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalLuaConfigFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalLuaConfigFile");
		LuaScriptMgr.Push(L, obj.ExternalLuaConfigFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalLuaBinFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalLuaBinFile");
		LuaScriptMgr.Push(L, obj.ExternalLuaBinFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllBundleRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllBundleRoot");
		LuaScriptMgr.Push(L, obj.AllBundleRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllBundleFolders(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AllBundleFolders");
		// AllBundleFolders goes through PushArray, unlike the scalar AllBundleRoot just above,
		// which uses Push.
		LuaScriptMgr.PushArray(L, obj.AllBundleFolders);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalAssetsDir(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalAssetsDir");
		LuaScriptMgr.Push(L, obj.ExternalAssetsDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainBundleFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MainBundleFolder");
		LuaScriptMgr.Push(L, obj.MainBundleFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitLoadingBundles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitLoadingBundles");
		// Both InitLoadingBundles and the External variant below are pushed through PushArray.
		LuaScriptMgr.PushArray(L, obj.InitLoadingBundles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitLoadingBundlesExternal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitLoadingBundlesExternal");
		LuaScriptMgr.PushArray(L, obj.InitLoadingBundlesExternal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NonBundleFolders(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NonBundleFolders");
		LuaScriptMgr.PushArray(L, obj.NonBundleFolders);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CustomVoicePackage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CustomVoicePackage");
		LuaScriptMgr.Push(L, obj.CustomVoicePackage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoUpdatePath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AutoUpdatePath");
		// Despite the singular name, AutoUpdatePath is pushed through PushArray like the other
		// array-valued fields.
		LuaScriptMgr.PushArray(L, obj.AutoUpdatePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GooglePlayBaseListFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GooglePlayBaseListFile");
		LuaScriptMgr.Push(L, obj.GooglePlayBaseListFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateListFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UpdateListFile");
		LuaScriptMgr.Push(L, obj.UpdateListFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InternalUpdateListFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InternalUpdateListFile");
		LuaScriptMgr.Push(L, obj.InternalUpdateListFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalUpdateListFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalUpdateListFile");
		LuaScriptMgr.Push(L, obj.ExternalUpdateListFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateAppFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UpdateAppFile");
		LuaScriptMgr.Push(L, obj.UpdateAppFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NonBundlePostfixes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NonBundlePostfixes");
		// NonBundlePostfixes is pushed through PushArray, the last array-valued field in this
		// wrapper.
		LuaScriptMgr.PushArray(L, obj.NonBundlePostfixes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EditorOnlyBundles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EditorOnlyBundles");
		// EditorOnlyBundles is pushed through Push, so Lua receives it as a single value rather
		// than through the array path.
		LuaScriptMgr.Push(L, obj.EditorOnlyBundles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InternalAudioFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InternalAudioFolder");
		LuaScriptMgr.Push(L, obj.InternalAudioFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalAudioFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ExternalAudioFolder");
		LuaScriptMgr.Push(L, obj.ExternalAudioFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShortAudioFolder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShortAudioFolder");
		LuaScriptMgr.Push(L, obj.ShortAudioFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GooglePlayAudioFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GooglePlayAudioFile");
		LuaScriptMgr.Push(L, obj.GooglePlayAudioFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PatchInfoFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PatchInfoFile");
		LuaScriptMgr.Push(L, obj.PatchInfoFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnzipRecordFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UnzipRecordFile");
		LuaScriptMgr.Push(L, obj.UnzipRecordFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateXML(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UpdateXML");
		LuaScriptMgr.Push(L, obj.UpdateXML);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PatchdownloadXML(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PatchdownloadXML");
		LuaScriptMgr.Push(L, obj.PatchdownloadXML);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebugXML(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DebugXML");
		LuaScriptMgr.Push(L, obj.DebugXML);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackExclude(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PackExclude");
		// Object-backed read of PackExclude, pushed through Push as a single result.
		LuaScriptMgr.Push(L, obj.PackExclude);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DllHistoryFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DllHistoryFile");
		LuaScriptMgr.Push(L, obj.DllHistoryFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigHistoryFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ConfigHistoryFile");
		LuaScriptMgr.Push(L, obj.ConfigHistoryFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DllApkDll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DllApkDll");
		LuaScriptMgr.Push(L, obj.DllApkDll);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigFullFile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ConfigFullFile");
		LuaScriptMgr.Push(L, obj.ConfigFullFile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PatchForUpdateDir(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PatchForUpdateDir");
		LuaScriptMgr.Push(L, obj.PatchForUpdateDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DllApkPatchDir(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DllApkPatchDir");
		// Last of the object-backed getters. Like the others, it reads the object at index 1,
		// checks for nil using the field name, and pushes one result.
		LuaScriptMgr.Push(L, obj.DllApkPatchDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExternalIdQueryFile(IntPtr L)
	{
		// The count includes self. obj:ExternalIdQueryFile("x") passes 2 values and passes the
		// check. FF.ConfPath.ExternalIdQueryFile("x") passes only 1 and is rejected before any
		// object is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf takes the object at index 1 along with the Lua type name "FF.ConfPath".
		// The arguments proper start at index 2.
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.ExternalIdQueryFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExternalLogFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		// Lua numbers arrive as doubles, and the C# cast to int truncates toward zero. For
		// example, 2.9 becomes 2 and -2.9 becomes -2 before GetExternalLogFile sees the value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetExternalLogFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLocalSaveFolder(IntPtr L)
	{
		// Three values: self, an int and a long.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The second argument is read with GetLong rather than cast through int, so values beyond
		// the int range are not narrowed by this wrapper.
		long arg1 = LuaScriptMgr.GetLong(L, 3);
		string o = obj.GetLocalSaveFolder(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGlobalSaveFolder(IntPtr L)
	{
		// Only self is expected, so the check is 1, and any extra argument is rejected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string o = obj.GetGlobalSaveFolder();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsExtractedFileRemovedByUser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The bool result is pushed as a single Lua value.
		bool o = obj.IsExtractedFileRemovedByUser(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNavimeshFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Single string argument at index 2; the returned string path is pushed as the only
		// result.
		string o = obj.GetNavimeshFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOrdinaryExternalFirstFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetOrdinaryExternalFirstFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatXMLFile(IntPtr L)
	{
		// Two string arguments plus self, read from indices 2 and 3 in that order and passed to
		// FormatXMLFile in the same order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.FormatXMLFile(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDependListFile(IntPtr L)
	{
		// Self only. The method takes no arguments, so the count must be exactly 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string o = obj.GetDependListFile();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainDependListFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string o = obj.GetMainDependListFile();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetResourceRevFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string o = obj.GetResourceRevFile();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AudioVoicePck(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Same shape as ExternalIdQueryFile: self plus one string argument. AudioVoiceDlPck below
		// follows the same pattern.
		string o = obj.AudioVoicePck(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AudioVoiceDlPck(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.AudioVoiceDlPck(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InternalVideoFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// InternalVideoFile and ExternalVideoFile are separate callbacks with identical argument
		// handling; only the ConfPath method invoked differs.
		string o = obj.InternalVideoFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExternalVideoFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.ExternalVideoFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHtmlFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetHtmlFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVideoFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetVideoFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSubtitleFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetSubtitleFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDllPatchFilePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		// Both ints go through the same truncating cast, so 1.5 and 3.99 arrive as 1 and 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.GetDllPatchFilePath(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfigPatchFilePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfPath obj = (CALTAVIA.ConfPath)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfPath");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.GetConfigPatchFilePath(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeToExternalPath(IntPtr L)
	{
		// Static method, so no self is expected and the count is 1.
		// FF.ConfPath.ChangeToExternalPath(p) passes exactly one value. Colon syntax adds the
		// library table as a second argument and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = CALTAVIA.ConfPath.ChangeToExternalPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeToInternalPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The string is read from index 1 because there is no self, and it is passed straight to
		// the static ConfPath method.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = CALTAVIA.ConfPath.ChangeToInternalPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsExternalPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static predicate with a single string argument; its bool result is pushed as one value.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = CALTAVIA.ConfPath.IsExternalPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInternalPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Mirror of IsExternalPath. It calls the static IsInternalPath with the same
		// single-argument handling.
		bool o = CALTAVIA.ConfPath.IsInternalPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLocaleFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Static check on one path string. The answer comes from ConfPath.IsLocaleFile, not from
		// the LocalePattern field getter.
		bool o = CALTAVIA.ConfPath.IsLocaleFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBootLocaleFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Same handling as IsLocaleFile, but it calls IsBootLocaleFile.
		bool o = CALTAVIA.ConfPath.IsBootLocaleFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Holds the Type that GetClassType pushes. As a static field initializer, it is set before any
	/// static method here can read it.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfPath);
}
