/*
 * Exposes the ShareContent class to Lua scripts by registering a library table named ShareContent
 * whose entries are static C# callbacks. Register must run against a Lua state before any script
 * can call ShareContent.New or a setter on the result. Each setter callback reads the target
 * object from stack slot 1 and a single converted value from slot 2, forwards that value to the
 * matching ShareContent method and pushes nothing back, so scripts call them with colon syntax, as
 * in content:SetTitle("hi"). Only the two getters, New and GetClassType push a result, and the
 * only state the class keeps is the static classType field.
 */
using System;
using System.Collections;
using LuaInterface;

/// <summary>
/// Holds only static members: one registration entry point, one callback per exposed ShareContent
/// operation, and the cached Type that GetClassType hands to Lua.
/// </summary>
public class ShareContentWrap
{
	/// <summary>
	/// Builds the method table and hands it to LuaScriptMgr.RegisterLib under the global name
	/// ShareContent. A ShareContent method is reachable from Lua only if it has both a callback
	/// below and an entry in this array.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code sees and the delegate is the callback that
		// runs. Names mostly match the C# methods one to one, except that "New" is bound to
		// _CreateShareContent.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetTitle", SetTitle),
			new LuaMethod("SetText", SetText),
			new LuaMethod("SetUrl", SetUrl),
			new LuaMethod("SetImagePath", SetImagePath),
			new LuaMethod("SetImageUrl", SetImageUrl),
			new LuaMethod("SetShareType", SetShareType),
			new LuaMethod("SetTitleUrl", SetTitleUrl),
			new LuaMethod("SetComment", SetComment),
			new LuaMethod("SetSite", SetSite),
			new LuaMethod("SetSiteUrl", SetSiteUrl),
			new LuaMethod("SetAddress", SetAddress),
			new LuaMethod("SetFilePath", SetFilePath),
			new LuaMethod("SetMusicUrl", SetMusicUrl),
			new LuaMethod("SetLatitude", SetLatitude),
			new LuaMethod("SetLongitude", SetLongitude),
			new LuaMethod("SetSource", SetSource),
			new LuaMethod("SetAuthor", SetAuthor),
			new LuaMethod("SetSafetyLevel", SetSafetyLevel),
			new LuaMethod("SetContentType", SetContentType),
			new LuaMethod("SetHidden", SetHidden),
			new LuaMethod("SetIsPublic", SetIsPublic),
			new LuaMethod("SetIsFriend", SetIsFriend),
			new LuaMethod("SetIsFamily", SetIsFamily),
			new LuaMethod("SetFriendsOnly", SetFriendsOnly),
			new LuaMethod("SetGroupID", SetGroupID),
			new LuaMethod("SetAudioPath", SetAudioPath),
			new LuaMethod("SetVideoPath", SetVideoPath),
			new LuaMethod("SetNotebook", SetNotebook),
			new LuaMethod("SetTags", SetTags),
			new LuaMethod("SetObjectID", SetObjectID),
			new LuaMethod("SetAlbumID", SetAlbumID),
			new LuaMethod("SetEmotionPath", SetEmotionPath),
			new LuaMethod("SetExtInfoPath", SetExtInfoPath),
			new LuaMethod("SetSourceFileExtension", SetSourceFileExtension),
			new LuaMethod("SetSourceFilePath", SetSourceFilePath),
			new LuaMethod("SetThumbImageUrl", SetThumbImageUrl),
			new LuaMethod("SetUrlDescription", SetUrlDescription),
			new LuaMethod("SetBoard", SetBoard),
			new LuaMethod("SetMenuX", SetMenuX),
			new LuaMethod("SetMenuY", SetMenuY),
			new LuaMethod("SetVisibility", SetVisibility),
			new LuaMethod("SetBlogName", SetBlogName),
			new LuaMethod("SetRecipients", SetRecipients),
			new LuaMethod("SetCCRecipients", SetCCRecipients),
			new LuaMethod("SetBCCRecipients", SetBCCRecipients),
			new LuaMethod("SetAttachmentPath", SetAttachmentPath),
			new LuaMethod("SetDesc", SetDesc),
			new LuaMethod("SetIsPrivateFromSource", SetIsPrivateFromSource),
			new LuaMethod("SetResolveFinalUrl", SetResolveFinalUrl),
			new LuaMethod("SetFolderId", SetFolderId),
			new LuaMethod("SetTweetID", SetTweetID),
			new LuaMethod("SetToUserID", SetToUserID),
			new LuaMethod("SetPermission", SetPermission),
			new LuaMethod("SetEnableShare", SetEnableShare),
			new LuaMethod("SetImageWidth", SetImageWidth),
			new LuaMethod("SetImageHeight", SetImageHeight),
			new LuaMethod("SetAppButtonTitle", SetAppButtonTitle),
			new LuaMethod("SetAndroidExecParam", SetAndroidExecParam),
			new LuaMethod("SetAndroidMarkParam", SetAndroidMarkParam),
			new LuaMethod("SetIphoneExecParam", SetIphoneExecParam),
			new LuaMethod("SetIphoneMarkParam", SetIphoneMarkParam),
			new LuaMethod("SetIpadExecParam", SetIpadExecParam),
			new LuaMethod("SetIpadMarkParam", SetIpadMarkParam),
			new LuaMethod("SetShareContentCustomize", SetShareContentCustomize),
			new LuaMethod("GetShareParamsStr", GetShareParamsStr),
			new LuaMethod("GetShareParams", GetShareParams),
			new LuaMethod("New", _CreateShareContent),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields or properties are exposed, so Lua cannot read or assign ShareContent members
		// directly. State goes in only through the Set callbacks and comes out only through
		// GetShareParams and GetShareParamsStr.
		LuaField[] fields = new LuaField[]
		{
		};

		// Passing typeof(object) as the last argument names object as the base type for the
		// registered class, so no other wrapped base type sits between ShareContent and object on
		// the Lua side.
		LuaScriptMgr.RegisterLib(L, "ShareContent", typeof(ShareContent), regs, fields, typeof(object));
	}

	/// <summary>
	/// Unity's ahead-of-time builds need this attribute so that a static method can be handed to
	/// native Lua as a function pointer. Every callback in this class carries it, and new callbacks
	/// must carry it too.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateShareContent(IntPtr L)
	{
		// lua_gettop counts the values the caller passed. The constructor accepts only a call with
		// no arguments.
		int count = LuaDLL.lua_gettop(L);

		// With ShareContent.New() the count is 0, so an object is built. ShareContent:New() passes
		// the library table as an implicit first argument, giving a count of 1, and goes to the
		// error branch, as does New(x) with any argument.
		if (count == 0)
		{
			ShareContent obj = new ShareContent();
			// Pushes the new object back to Lua as a wrapped reference; the setters later recover
			// it from stack slot 1.
			LuaScriptMgr.PushObject(L, obj);
			// Reports one result on the stack, the new object.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message and, by the Lua C API's
			// contract, does not return to the caller normally.
			LuaDLL.luaL_error(L, "invalid arguments to method: ShareContent.New");
		}

		// Exists so every code path returns a value; it reports zero results.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type for ShareContent, read from the static classType field, as the
		// single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetTitle(IntPtr L)
	{
		// Two stack values are required: the object, supplied implicitly by colon syntax, and the
		// new value. A dot call such as content.SetTitle("x") shifts the string into slot 1 and
		// leaves slot 2 empty, so the object lookup on the next line receives a string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Recovers the ShareContent instance from slot 1 and casts it. The "ShareContent" string
		// is the type name this helper is given for that slot. All setter callbacks below repeat
		// this line and the argument-count check.
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// Reads slot 2 as a C# string. Most setters take their value this way and pass it straight
		// through without checking or trimming it.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The value is stored by ShareContent itself; this callback keeps no copy of it.
		obj.SetTitle(arg0);
		// Zero means no results are returned to Lua, so a setter call evaluates to nothing and
		// calls cannot be chained.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetText(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetImagePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetImagePath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetImageUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetImageUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetShareType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// Lua numbers arrive as doubles and the int cast truncates toward zero, so 3.9 becomes 3
		// and -2.7 becomes -2. Values outside the int range have no defined result under C#'s
		// unchecked conversion, so callers must pass whole numbers within that range.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetShareType(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetTitleUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetTitleUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetComment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetComment(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetSite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetSite(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetSiteUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetSiteUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAddress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetAddress(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetFilePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetFilePath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetMusicUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetMusicUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetLatitude(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// Latitude, and longitude below it, are taken as strings rather than numbers, so a Lua
		// number must already be acceptable to GetLuaString or be formatted by the script before
		// the call.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetLatitude(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetLongitude(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetLongitude(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetSource(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAuthor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetAuthor(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetSafetyLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The safety level is read like the share type: a double truncated to int, so 1.5 becomes
		// 1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetSafetyLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetContentType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The content type follows the same double-to-int truncation; no range check happens here
		// before the value is forwarded.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetContentType(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetHidden(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// SetHidden takes a number rather than a boolean, unlike SetIsPublic and the other flags,
		// so Lua must pass 0 or 1 style values here rather than true or false.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetHidden(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIsPublic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// SetIsPublic, SetIsFriend, SetIsFamily, SetFriendsOnly, SetIsPrivateFromSource,
		// SetResolveFinalUrl and SetEnableShare all read slot 2 through GetBoolean and pass the
		// resulting bool on.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetIsPublic(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIsFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetIsFriend(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIsFamily(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetIsFamily(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetFriendsOnly(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetFriendsOnly(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetGroupID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetGroupID(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAudioPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetAudioPath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetVideoPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetVideoPath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetNotebook(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetNotebook(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetTags(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetTags(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetObjectID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetObjectID(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAlbumID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetAlbumID(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetEmotionPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetEmotionPath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetExtInfoPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetExtInfoPath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetSourceFileExtension(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetSourceFileExtension(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetSourceFilePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetSourceFilePath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetThumbImageUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetThumbImageUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetUrlDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetUrlDescription(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetBoard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetBoard(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetMenuX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The menu X and Y coordinates are narrowed from double to float, which rounds to the
		// nearest float; 0.1 arrives as about 0.100000001.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetMenuX(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetMenuY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetMenuY(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetVisibility(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetVisibility(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetBlogName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetBlogName(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetRecipients(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetRecipients(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetCCRecipients(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetCCRecipients(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetBCCRecipients(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetBCCRecipients(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAttachmentPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetAttachmentPath(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetDesc(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIsPrivateFromSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetIsPrivateFromSource(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetResolveFinalUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetResolveFinalUrl(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetFolderId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The folder id is a number truncated to int, even though the other id setters such as
		// SetGroupID, SetAlbumID and SetTweetID take strings.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetFolderId(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetTweetID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetTweetID(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetToUserID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetToUserID(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetPermission(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetPermission(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetEnableShare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetEnableShare(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetImageWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// Image width and height are narrowed to float the same way as the menu coordinates.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetImageWidth(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetImageHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetImageHeight(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAppButtonTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetAppButtonTitle(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAndroidExecParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The Android, iPhone and iPad exec parameters are fetched as .NET objects of type
		// Hashtable, not as strings, so slot 2 must hold something GetNetObject can return as a
		// Hashtable. The cast throws InvalidCastException if a different non-null object comes
		// back.
		Hashtable arg0 = (Hashtable)LuaScriptMgr.GetNetObject(L, 2, typeof(Hashtable));
		obj.SetAndroidExecParam(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetAndroidMarkParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The matching mark parameters, unlike the exec parameters, are plain strings.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetAndroidMarkParam(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIphoneExecParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		Hashtable arg0 = (Hashtable)LuaScriptMgr.GetNetObject(L, 2, typeof(Hashtable));
		obj.SetIphoneExecParam(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIphoneMarkParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetIphoneMarkParam(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIpadExecParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		Hashtable arg0 = (Hashtable)LuaScriptMgr.GetNetObject(L, 2, typeof(Hashtable));
		obj.SetIpadExecParam(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetIpadMarkParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetIpadMarkParam(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int SetShareContentCustomize(IntPtr L)
	{
		// This is the only setter with three stack values: the object, a platform number and a
		// second ShareContent instance. A call made with fewer or more values fails this check.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The number is truncated to int and cast to PlatformType. C# enum casts accept any int,
		// so a number with no named PlatformType member still passes through unchanged.
		PlatformType arg0 = (PlatformType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The second ShareContent must be a wrapped instance, typically one made by
		// ShareContent.New and then filled through its own setters before this call.
		ShareContent arg1 = (ShareContent)LuaScriptMgr.GetNetObject(L, 3, typeof(ShareContent));
		// Both the platform and the per-platform content object are handed to ShareContent; how
		// they are stored is decided there.
		obj.SetShareContentCustomize(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int GetShareParamsStr(IntPtr L)
	{
		// The getters need only the object, so exactly one stack value is expected, supplied by
		// colon syntax as content:GetShareParamsStr().
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// The string is produced entirely by ShareContent from whatever setters have been called
		// so far, so later setter calls are not reflected in a string already returned.
		string o = obj.GetShareParamsStr();
		// Pushes the string as this callback's single result, matching the return value of 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]	
	static int GetShareParams(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShareContent obj = (ShareContent)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShareContent");
		// Fetches the parameters as a Hashtable built by ShareContent from the values set so far.
		Hashtable o = obj.GetShareParams();
		// PushDictionary, rather than PushObject, is used for the Hashtable, so Lua receives it
		// through the helper meant for dictionaries instead of as an ordinary wrapped object.
		LuaScriptMgr.PushDictionary(L, o);
		return 1;
	}

	/// <summary>
	/// Initialized before any static method of the class first runs, so GetClassType can read it
	/// even though it is declared after the methods.
	/// </summary>
	static Type classType = typeof(ShareContent);
}
