/*
 * Base for protocol messages, holding traffic counters shared by all instances plus a per-instance
 * size, serial code, totals and name. The static factories Init and Create ignore their size
 * argument and return whatever GetStub gives for the type.
 */
using LANRAREL.Common;

namespace LANRAREL.IO
{
	public abstract class Protocol : MarshalData
	{
		/// <summary>
		/// These counters are static, so one value is shared by every Protocol subclass and
		/// instance.
		/// </summary>
		public static int			send_count = 0;
		public static int			send_size  = 0;
		public static int			recv_count = 0;
		public static int			recv_size  = 0;

		public static Protocol GetStub(int aType)
		{
			return null;
		}
		public static Protocol Init(int aType, int size)
		{
			return GetStub( aType);
		}
		public static Protocol Create(int aType, int size)
		{
			return GetStub( aType);
		}

		public int GetSerial()
		{
			return 0;
		}
		public void SetSerial(int aSerial)
		{

		}

		public int GetDataType()
		{
			return 0;
		}

		public int GetProtocolType()
		{
			return 0;
		}

		public int size;
		public int SerialCode { get; protected set; }
		public int TotalSend { get; protected set; }
		public int TotalSendSize { get; protected set; }
		public int TotalRecv { get; protected set; }
		public int TotalRecvSize { get; protected set; }
		public string Name { get; protected set; }
		/// <summary>
		/// Each flag is a single distinct bit, so the two can be combined with OR without
		/// overlapping.
		/// </summary>
		public const int FLAG_LUA = 1073741824; // 0x40000000
		public const int FLAG_SYNC = 536870912; // 0x20000000
	}
}
