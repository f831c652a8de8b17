/*
 * Binds the abstract Protocol class into a Lua state. Scripts get the static factories GetStub,
 * Init and Create, whose numeric arguments are truncated to int, along with the instance methods
 * for serial, data type and protocol type, and properties for the flags, traffic counters and
 * per-instance totals. Static properties ignore any object and act on Protocol's shared fields, so
 * a write through any Lua reference changes the value for every reader; instance properties fetch
 * the object from stack index 1. Only size and the four static counters can be written; the rest
 * are read-only from Lua.
 */
using System;
using LuaInterface;
using LANRAREL.Common;
using LANRAREL.IO;

public class LANRAREL_IO_ProtocolWrap
{
	private static Type classType = typeof(Protocol);

	/// <summary>
	/// Registered as LANRAREL.IO.Protocol with MarshalData as its Lua base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetStub", GetStub),
			new LuaMethod("Init", Init),
			new LuaMethod("Create", Create),
			new LuaMethod("GetSerial", GetSerial),
			new LuaMethod("SetSerial", SetSerial),
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("GetProtocolType", GetProtocolType),
			new LuaMethod("New", _CreateLANRAREL_IO_Protocol),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("FLAG_LUA", get_FLAG_LUA, null),
			new LuaField("FLAG_SYNC", get_FLAG_SYNC, null),
			new LuaField("send_count", get_send_count, set_send_count),
			new LuaField("send_size", get_send_size, set_send_size),
			new LuaField("recv_count", get_recv_count, set_recv_count),
			new LuaField("recv_size", get_recv_size, set_recv_size),
			new LuaField("size", get_size, set_size),
			new LuaField("SerialCode", get_SerialCode, null),
			new LuaField("TotalSend", get_TotalSend, null),
			new LuaField("TotalSendSize", get_TotalSendSize, null),
			new LuaField("TotalRecv", get_TotalRecv, null),
			new LuaField("TotalRecvSize", get_TotalRecvSize, null),
			new LuaField("Name", get_Name, null),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.IO.Protocol", typeof(Protocol), methods, fields, typeof(MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLANRAREL_IO_Protocol(IntPtr L)
	{
		// Protocol is abstract, so New always raises an error instead of building an object;
		// instances come from subclasses such as LuaProtocol.
		LuaDLL.luaL_error(L, "LANRAREL.IO.Protocol class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FLAG_LUA(IntPtr L)
	{
		// No instance is read from the stack; the value pushed is the compile-time constant.
		LuaScriptMgr.Push(L, Protocol.FLAG_LUA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FLAG_SYNC(IntPtr L)
	{
		LuaScriptMgr.Push(L, Protocol.FLAG_SYNC);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_send_count(IntPtr L)
	{
		// Static counters skip the object slot and read the shared field directly.
		LuaScriptMgr.Push(L, Protocol.send_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_send_size(IntPtr L)
	{
		LuaScriptMgr.Push(L, Protocol.send_size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_recv_count(IntPtr L)
	{
		LuaScriptMgr.Push(L, Protocol.recv_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_recv_size(IntPtr L)
	{
		LuaScriptMgr.Push(L, Protocol.recv_size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_size(IntPtr L)
	{
		// size is per instance, unlike the static counters, so the object at index 1 is required.
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "size");
		LuaScriptMgr.Push(L, target.size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SerialCode(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "SerialCode");
		// SerialCode and the totals have protected setters in Protocol, so only getters are bound
		// for them.
		LuaScriptMgr.Push(L, target.SerialCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TotalSend(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "TotalSend");
		LuaScriptMgr.Push(L, target.TotalSend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TotalSendSize(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "TotalSendSize");
		LuaScriptMgr.Push(L, target.TotalSendSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TotalRecv(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "TotalRecv");
		LuaScriptMgr.Push(L, target.TotalRecv);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TotalRecvSize(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "TotalRecvSize");
		LuaScriptMgr.Push(L, target.TotalRecvSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "Name");
		LuaScriptMgr.Push(L, target.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_send_count(IntPtr L)
	{
		// Writes the shared static counter from the assigned value at index 3, dropping any
		// fraction; 10.5, for example, becomes 10.
		Protocol.send_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_send_size(IntPtr L)
	{
		Protocol.send_size = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_recv_count(IntPtr L)
	{
		Protocol.recv_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_recv_size(IntPtr L)
	{
		Protocol.recv_size = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_size(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		Protocol target = (Protocol)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "size");
		target.size = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStub(IntPtr L)
	{
		// One argument, the type code; the Lua result is whatever Protocol.GetStub returns for it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int protoType = (int)LuaScriptMgr.GetNumber(L, 1);
		Protocol result = Protocol.GetStub(protoType);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int protoType = (int)LuaScriptMgr.GetNumber(L, 1);
		// The size is forwarded, but Protocol.Init does not use it and returns GetStub(protoType).
		int protoSize = (int)LuaScriptMgr.GetNumber(L, 2);
		Protocol result = Protocol.Init(protoType, protoSize);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Create(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int protoType = (int)LuaScriptMgr.GetNumber(L, 1);
		int protoSize = (int)LuaScriptMgr.GetNumber(L, 2);
		// Create likewise drops the size and returns the GetStub result, so Init, Create and
		// GetStub give the same result for a type.
		Protocol result = Protocol.Create(protoType, protoSize);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSerial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Instance methods need colon syntax: p:GetSerial() supplies the one argument the count
		// check expects.
		Protocol target = (Protocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.Protocol");
		int serial = target.GetSerial();
		LuaScriptMgr.Push(L, serial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSerial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Protocol target = (Protocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.Protocol");
		// The serial arrives as a Lua number and is truncated to int before SetSerial.
		int serial = (int)LuaScriptMgr.GetNumber(L, 2);
		target.SetSerial(serial);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDataType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Protocol target = (Protocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.Protocol");
		int dataType = target.GetDataType();
		LuaScriptMgr.Push(L, dataType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetProtocolType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Protocol target = (Protocol)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.IO.Protocol");
		int protoType = target.GetProtocolType();
		LuaScriptMgr.Push(L, protoType);
		return 1;
	}
}
