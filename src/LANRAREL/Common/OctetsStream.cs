using System;

namespace LANRAREL.Common
{
	/// <summary>
	/// Octets with a read position. Numbers are big-endian; Octets and strings are a compact length
	/// and then the bytes; a MarshalData is its compact type and then its body as Octets; a Protocol
	/// is its compact type, compact serial and body, as on the wire. A read past the end raises
	/// MarshalException and leaves the position where it was.
	/// </summary>
	public partial class OctetsStream : Octets
	{
		private int pos;
		private int tranpos;

		public OctetsStream()
		{
		}

		public OctetsStream(int size) : base(size)
		{
		}

		public OctetsStream(Octets o) : base(o)
		{
		}

		public static OctetsStream wrap(Octets o)
		{
			OctetsStream os = new OctetsStream();
			os.buffer = o.buffer;
			os.count = o.count;
			return os;
		}

		public override object Clone()
		{
			OctetsStream os = new OctetsStream(this);
			os.pos = pos;
			os.tranpos = tranpos;
			return os;
		}

		public bool eos()
		{
			return pos == count;
		}

		public int position()
		{
			return pos;
		}

		public int position(int p)
		{
			pos = p;
			return pos;
		}

		public int remain()
		{
			return count - pos;
		}

		public OctetsStream Begin()
		{
			tranpos = pos;
			return this;
		}

		public OctetsStream Rollback()
		{
			pos = tranpos;
			return this;
		}

		/// <summary>
		/// Drops the bytes read so far, so a receive buffer does not keep what it has decoded.
		/// </summary>
		public OctetsStream Commit()
		{
			erase(0, pos);
			pos = tranpos = 0;
			return this;
		}

		private void need(int n)
		{
			if (n < 0 || count - pos < n)
				throw new MarshalException();
		}

		private void append(ulong x, int n)
		{
			reserve(count + n);
			for (int i = n - 1; i >= 0; i--)
				buffer[count++] = (byte)(x >> (i * 8));
		}

		private ulong take(int n)
		{
			need(n);
			ulong x = 0;
			for (int i = 0; i < n; i++)
				x = (x << 8) | buffer[pos++];
			return x;
		}

		public OctetsStream marshal(byte x) { append(x, 1); return this; }
		public OctetsStream marshal(sbyte x) { append((byte)x, 1); return this; }
		public OctetsStream marshal(bool x) { append(x ? 1UL : 0UL, 1); return this; }
		public OctetsStream marshal(short x) { append((ushort)x, 2); return this; }
		public OctetsStream marshal(ushort x) { append(x, 2); return this; }
		public OctetsStream marshal(int x) { append((uint)x, 4); return this; }
		public OctetsStream marshal(uint x) { append(x, 4); return this; }
		public OctetsStream marshal(long x) { append((ulong)x, 8); return this; }
		public OctetsStream marshal(ulong x) { append(x, 8); return this; }
		public OctetsStream marshal(float x) { return marshal(BitConverter.SingleToInt32Bits(x)); }
		public OctetsStream marshal(double x) { return marshal(BitConverter.DoubleToInt64Bits(x)); }

		public byte unmarshal_byte() { return (byte)take(1); }
		public sbyte unmarshal_sbyte() { return (sbyte)take(1); }
		public bool unmarshal_bool() { return take(1) != 0; }
		public short unmarshal_short() { return (short)take(2); }
		public ushort unmarshal_ushort() { return (ushort)take(2); }
		public int unmarshal_int() { return (int)take(4); }
		public uint unmarshal_uint() { return (uint)take(4); }
		public long unmarshal_long() { return (long)take(8); }
		public ulong unmarshal_ulong() { return take(8); }
		public float unmarshal_float() { return BitConverter.Int32BitsToSingle(unmarshal_int()); }
		public double unmarshal_double() { return BitConverter.Int64BitsToDouble(unmarshal_long()); }

		/// <summary>
		/// 1 byte below 0x80, 2 bytes (10xxxxxx) below 0x4000, 4 bytes (110xxxxx) below 0x20000000,
		/// else 0xe0 and 4 bytes.
		/// </summary>
		public OctetsStream compact_uint32(uint x)
		{
			if (x < 0x80)
				return marshal((byte)x);
			if (x < 0x4000)
				return marshal((ushort)(x | 0x8000));
			if (x < 0x20000000)
				return marshal(x | 0xc0000000);
			marshal((byte)0xe0);
			return marshal(x);
		}

		/// <summary>
		/// Zigzag-folds the sign into the low bit, so small negative numbers stay short.
		/// </summary>
		public OctetsStream compact_sint32(int x)
		{
			return compact_uint32((uint)((x << 1) ^ (x >> 31)));
		}

		public uint uncompact_uint32()
		{
			need(1);
			int start = pos;
			try
			{
				switch (buffer[pos] & 0xe0)
				{
				case 0xe0:
					pos++;
					return unmarshal_uint();
				case 0xc0:
					return unmarshal_uint() & 0x1fffffff;
				case 0xa0:
				case 0x80:
					return (uint)(unmarshal_ushort() & 0x3fff);
				}
				return unmarshal_byte();
			}
			catch (MarshalException)
			{
				pos = start;
				throw;
			}
		}

		public int uncompact_sint32()
		{
			uint u = uncompact_uint32();
			return (int)(u >> 1) ^ -(int)(u & 1);
		}

		public OctetsStream push(byte[] data)
		{
			if (data == null)
				return compact_uint32(0);
			compact_uint32((uint)data.Length);
			insert(count, data);
			return this;
		}

		public OctetsStream push(Octets o)
		{
			compact_uint32((uint)o.size());
			insert(count, o);
			return this;
		}

		public OctetsStream marshal(Octets o)
		{
			return push(o);
		}

		public OctetsStream marshal(string s)
		{
			return push(DefaultEncoding.GetBytes(s ?? ""));
		}

		public OctetsStream marshal(string s, string charset)
		{
			return push(System.Text.Encoding.GetEncoding(charset).GetBytes(s ?? ""));
		}

		/// <summary>
		/// A null MarshalData is written as type 0 with no body.
		/// </summary>
		public OctetsStream marshal(MarshalData d)
		{
			if (d == null)
				return compact_uint32(0).compact_uint32(0);
			compact_uint32((uint)d.GetDataType());
			return push(d.marshal(new OctetsStream()));
		}

		/// <summary>
		/// Reads a compact length and that many bytes into o.
		/// </summary>
		public OctetsStream unmarshal(Octets o)
		{
			int start = pos;
			int size = (int)uncompact_uint32();
			if (count - pos < size)
			{
				pos = start;
				throw new MarshalException();
			}
			o.replace(buffer, pos, size);
			if (o is OctetsStream)
				((OctetsStream)o).pos = 0;
			pos += size;
			return this;
		}

		public Octets unmarshal_Octets()
		{
			Octets o = new Octets();
			unmarshal(o);
			return o;
		}

		public string unmarshal_String()
		{
			return unmarshal_Octets().getString();
		}

		public string unmarshal_String(string charset)
		{
			return unmarshal_Octets().getString(charset);
		}

		internal OctetsStream body()
		{
			OctetsStream os = new OctetsStream();
			unmarshal(os);
			return os;
		}

		/// <summary>
		/// Reads a MarshalData into d; the type in the stream must be d's (0, written for null,
		/// reads back as null: the callers assign the result and test it for null).
		/// </summary>
		public MarshalData unmarshal(MarshalData d)
		{
			int type = (int)uncompact_uint32();
			OctetsStream os = body();
			if (type == 0)
				return null;
			if (type != d.GetDataType())
				throw new MarshalException("data type " + type + " where " + d.GetDataType() + " is expected");
			d.unmarshal(os);
			return d;
		}

		/// <summary>
		/// Reads a MarshalData of the type the stream names (registered with MarshalData.Register),
		/// or null for type 0.
		/// </summary>
		public MarshalData unmarshal_MarshalData()
		{
			int type = (int)uncompact_uint32();
			OctetsStream os = body();
			if (type == 0)
				return null;
			MarshalData d = MarshalData.Create(type);
			if (d == null)
				throw new MarshalException("data type " + type + " not registered");
			d.unmarshal(os);
			return d;
		}
	}
}
