/*
 * Binds LuaProtocol into a Lua state with Protocol as its Lua base type. Scripts obtain instances
 * either through New, which needs a ConfProtocol, or through CreateLuaProtocol, which takes a
 * numeric type code and may reuse a pooled instance. SetData passes a Lua string buffer's bytes
 * into the protocol's stream; marshal, unmarshal and AppendTo push back whatever LuaProtocol
 * returns for the given argument.
 */
using System;
using System.Text;
using LuaInterface;
using LANRAREL.Common;
using LANRAREL.IO;

public class LANRAREL_IO_LuaProtocolWrap
{
	private static Type classType = typeof(LuaProtocol);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("CreateLuaProtocol", CreateLuaProtocol),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("SetData", SetData),
			new LuaMethod("marshal", marshal),
			new LuaMethod("unmarshal", unmarshal),
			new LuaMethod("New", _CreateLANRAREL_IO_LuaProtocol),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Name", get_Name, null),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.IO.LuaProtocol", typeof(LuaProtocol), methods, fields, typeof(Protocol));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLANRAREL_IO_LuaProtocol(IntPtr L)
	{
		int argCount = LuaDLL.lua_gettop(L);

		// Exactly one argument, the ConfProtocol, is accepted; any other count raises the error
		// below.
		if (argCount == 1)
		{
			ConfProtocol config = (ConfProtocol)LuaScriptMgr.GetNetObject(L, 1, typeof(ConfProtocol));
			LuaProtocol created = new LuaProtocol(config);
			LuaScriptMgr.PushObject(L, created);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.IO.LuaProtocol.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		LuaProtocol target = (LuaProtocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "Name");
		LuaScriptMgr.Push(L, target.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateLuaProtocol(IntPtr L)
	{
		// Exactly one argument; CreateLuaProtocol(12.7), for example, requests type 12 after
		// truncation.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int protoType = (int)LuaScriptMgr.GetNumber(L, 1);
		LuaProtocol result = LuaProtocol.CreateLuaProtocol(protoType);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AppendTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Index 1 is the instance, so a dot call such as obj.AppendTo(sb) passes one argument and
		// fails the count check of 2; obj:AppendTo(sb) is needed.
		LuaProtocol target = (LuaProtocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.LuaProtocol");
		StringBuilder sb = (StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(StringBuilder));
		StringBuilder result = target.AppendTo(sb);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaProtocol target = (LuaProtocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.LuaProtocol");
		LuaStringBuffer buffer = LuaScriptMgr.GetStringBuffer(L, 2);
		// A missing buffer becomes null, which LuaProtocol.SetData ignores by returning early.
		byte[] data = buffer != null ? buffer.buffer : null;
		target.SetData(data);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaProtocol target = (LuaProtocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.LuaProtocol");
		OctetsStream stream = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		// The stream passed in comes back as the result, so a script can chain further calls on
		// it.
		OctetsStream result = target.marshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaProtocol target = (LuaProtocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.LuaProtocol");
		OctetsStream stream = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		OctetsStream result = target.unmarshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}
}
