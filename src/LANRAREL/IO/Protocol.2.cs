/*
 * The base protocol message: a type number, a serial, a marshalled body and a size limit, plus
 * per-type send and receive counters. Register maps a type to a stub instance. Create builds a new
 * object of the stub's class by reflection, and Init chooses between that and a Lua-built
 * protocol. Encode writes type, serial and body to an OctetsStream. Decode reads one frame back
 * from a session's Stream, first peeking at the header to check it against the manager's
 * InputPolicy, and returns null while the frame is incomplete.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LuaInterface;




namespace LANRAREL.IO
{
	public static class ProtocolExtension
	{
		public static StringBuilder AppendEx(this StringBuilder sb, MarshalData p)
		{
			if (p == null)
				sb.Append("null");
			else
				p.AppendTo(sb);
			return sb;
		}

		public static StringBuilder AppendEx(this StringBuilder sb, Octets p)
		{
			if (p == null)
				sb.Append("null");
			else
				p.AppendTo(sb);
			return sb;
		}

		public static StringBuilder AppendEx(this StringBuilder sb, string s)
		{
			if (s == null)
				sb.Append("null");
			else
				sb.Append('"').Append(s).Append('"');
			return sb;
		}
	}

	public abstract class Protocol : MarshalData
	{
		///////////////////////////////////////////////////////////////////////////
		//
		// 静态方法
		//
		///////////////////////////////////////////////////////////////////////////
		///lua 创建的协议标记
		public const int FLAG_LUA = 0x40000000;
		public const int FLAG_SYNC = 0x20000000;
		/// size limit of the generated rpc protocols that give none of their own
		protected const int DEFAULT_RPC_SIZE = 65536;
		private static readonly Dictionary<int, Protocol> map = new Dictionary<int, Protocol>();
        public static int send_count;
        public static int send_size;
        public static int recv_count;
        public static int recv_size;

        public int size; //编解码出来的原始协议数据长度

        private string cachedName;

        [NoToLua]
		public static void Register(int t,Protocol p)
		{
			// Dictionary.Add throws on a repeated type, so each type can be registered once; only
			// registered types collect statistics.
			map.Add(t,p);
            stat.Add(t, new Statistics());
		}

        private int __type__;
        private int __serial__;
        protected int __maxsize__;

        protected Protocol(int type, int maxsize)
        {
            __type__ = type;
            __maxsize__ = maxsize;
        }

        public ushort SerialCode
        {
            // Keeps the low 16 bits of the serial; for example, 0x40012345 gives 0x2345 and the
            // flag bits above are dropped.
            get { return (ushort)(__serial__ & 0xffff); }
        }

		private class Statistics
		{
			public int send;
			public int send_size;
			public int recv;
			public int recv_size;
		}

        public int TotalSend
        {
            get
            {
                return stat.ContainsKey(__type__) ? stat[__type__].send : 0;
            }
        }

        public int TotalSendSize
        {
            get
            {
                return stat.ContainsKey(__type__) ? stat[__type__].send_size : 0;
            }
        }

        public int TotalRecv
        {
            get
            {
                return stat.ContainsKey(__type__) ? stat[__type__].recv : 0;
            }
        }

        public int TotalRecvSize
        {
            get
            {
                return stat.ContainsKey(__type__) ? stat[__type__].recv_size : 0;
            }
        }

		private void AddSendStatistics(int size)
		{
			// Types never passed to Register are counted neither per type nor in the global
			// totals.
			if(stat.ContainsKey(__type__))
			{
				stat[__type__].send += 1;
				stat[__type__].send_size += size;
                send_count++;
                send_size += size;
			}
		}
		private void AddRecvStatistics(int size)
		{
			if(stat.ContainsKey(__type__))
			{
				stat[__type__].recv += 1;
				stat[__type__].recv_size += size;
                recv_count++;
                recv_size += size;
			}
		}

		private readonly static Dictionary<int, Statistics> stat = new Dictionary<int, Statistics>();

		public static Protocol GetStub(int type)
		{
            Protocol protocol;
            if (map.TryGetValue(type, out protocol))
                return protocol;
            return null;
		}

		public static Protocol Init(int type, int serial)
        {
            // The Lua path is taken when the serial carries FLAG_LUA or no stub is registered.
            // Type 2 is the exception: it always goes through Create, so it yields null when it
            // has no stub.
            if( ((serial & FLAG_LUA) != 0 || GetStub(type) == null) && 
                !(type == 2) )
			{
				Protocol proto = LuaProtocol.CreateLuaProtocol(type);
				if (proto != null)
				{
					proto.SetSerial(serial);
					return proto;
				}
				else
					return null;
			}
			else
				return Create(type,serial);
			
		}

		public static Protocol Create(int type, int serial)
		{
			Protocol stub = Protocol.GetStub(type);
			// Activator needs a public parameterless constructor on the stub's class; the stub
			// itself is never returned.
			Protocol proto = stub==null? null:(Protocol)Activator.CreateInstance(stub.GetType());
			if(proto != null)
			{
				proto.__serial__ = serial;
			}
			return proto;
		}

        public virtual string Name
        {
            get
            {
                //Default name if user don't override Name properity.
                if (cachedName == null)
                    cachedName = this.GetType().Name;
                return cachedName;
            }
        }

		public int GetSerial()
		{
			return __serial__;
		}
		public void SetSerial(int sn)
		{
            __serial__ = sn;
		}
		
		public override int GetDataType()
		{
			return __type__;
		}
		public virtual int GetProtocolType()
		{
			return __type__;
		}
		internal void Encode(OctetsStream os)
		{
			int pos=os.size();
            // Frame layout is compact type, compact signed serial, then the marshalled body pushed
            // as one block. size is the number of bytes this call appended, header included.
            os.compact_uint32((uint)__type__).compact_sint32(__serial__).push(marshal(new OctetsStream()));
			size = os.size()-pos;
			AddSendStatistics(size);
		}

		internal static Protocol Decode(Stream ism)
        {
			if (ism.eos())
				return null;
			Protocol protocol=null;

            int type=0;
			int size = 0;
            int serial = 0;
			try
			{
                // The header is peeked inside Begin/Rollback, so nothing is consumed while the
                // policy is checked.
                if (ism.check_policy)
            	{
					ism.Begin();
                	type = (int)ism.uncompact_uint32();
                    serial = ism.uncompact_sint32();
                    size = (int)ism.uncompact_uint32();
					ism.Rollback();

					if (!ism.session.manager.InputPolicy(type, serial, size))
					{
						Logger.Log("Protocol Decode CheckPolicy Error:type={0}, size={1}", type, size);
						throw new ProtocolException();
					}
                	// The flag stays false until a frame is fully decoded. A frame that arrives in
                	// pieces is therefore checked only on its first attempt, and later calls reuse
                	// checked_size.
                	ism.check_policy = false;
                	ism.checked_size = size;
            	}
            	else
            	{
                	size = ism.checked_size;
            	}
				int pos = ism.position();

                // The body buffer is sized to the checked size, or to the remaining bytes if there
                // are fewer.
                Stream os = new Stream(ism.session, Math.Min(ism.checked_size, ism.remain()));
				ism.Begin();
                type = (int)ism.uncompact_uint32();
                serial = ism.uncompact_sint32();
                ism.unmarshal(os);
                CALTAVIA.LogMan.NetVerbose("ism: take type={0}, consume={1}, remain={2}", type,ism.position()-pos, ism.remain());
				// Commit consumes the frame from ism; from here the bytes are gone even if no
				// protocol can be created for the type.
				ism.Commit();
                if ((protocol = Protocol.Init(type, serial)) != null)
                {
                    protocol.size = (size);
					protocol.unmarshal(os);
                    CALTAVIA.LogMan.NetVerbose("Protocol: type={0} {1}", type, protocol.GetType().Name);
                    protocol.AddRecvStatistics(size);
				}
                else
                {
                    // For an unknown type, the frame is dropped and null is returned, which ends
                    // the caller's decode loop.
                    Logger.Error("type = {0} Not Found", type);
                }

                ism.check_policy = true;
            }
            catch(MarshalException)
            {
                // With no protocol created yet, the frame is incomplete: the stream rolls back and
                // null is returned to wait for more bytes. If the body fails after the protocol
                // exists, the formats don't match, and a ProtocolException is thrown.
                ism.Rollback();
                if(protocol != null)
                {
                    Logger.Error("@程序员，客户端与服务器协议格式不匹配。[{0}]{1}, size={2}" , type, protocol.GetType().Name, size);
                    throw new ProtocolException();
                }
            }
            catch(Exception ex)
            {
                ism.Rollback();
                CALTAVIA.LogMan.Crash("客户端格式解析过程出现异常。{0}" , ex);
                throw new ProtocolException();
            }
			return protocol;
		}

		//enable while send && recv 
		internal bool SizePolicy(int x)
		{
            // Exceeding the limit is only logged; the result depends only on x being positive. For
            // example, with maxsize 65536, x of 70000 logs an error and still returns true.
            if (x > __maxsize__)
            {
                Logger.Error("张三说，请转告服务器程序员并修改: Protocol(" + __type__ + ") size is overflow, size=" + x + " > size_policy=" + __maxsize__);
            }
			return x>0;
		}
	}

    public class ProtocolException : Exception
    {
        public ProtocolException()
        {
        }

        public ProtocolException(string message)
            : base(message)
        {
        }

        public ProtocolException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ProtocolException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

}
