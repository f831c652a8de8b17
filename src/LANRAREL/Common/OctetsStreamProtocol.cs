/*
 * Writes and reads one protocol as a compact type, a compact serial and a body. A type of 0 means
 * no protocol. One unmarshal overload fills an existing object. The other builds the object
 * through Protocol.Create from the type it reads.
 */
using LANRAREL.IO;

namespace LANRAREL.Common
{
	/// <summary>
	/// The protocols in a stream: compact type, compact serial and body, as on the wire; type 0
	/// stands for none.
	/// </summary>
	public partial class OctetsStream
	{
		public OctetsStream marshal(Protocol p)
		{
			if (p == null)
				return compact_uint32(0).compact_sint32(0).compact_uint32(0);
			compact_uint32((uint)p.GetProtocolType()).compact_sint32(p.GetSerial());
			return push(p.marshal(new OctetsStream()));
		}

		public Protocol unmarshal(Protocol p)
		{
			int type = (int)uncompact_uint32();
			int serial = uncompact_sint32();
			// The body is read before the type is checked, so the stream always moves past the
			// whole record, even for type 0.
			OctetsStream os = body();
			if (type == 0)
				return p;
			// A non-zero type must match the object being filled, or the read fails with a
			// MarshalException.
			if (type != p.GetProtocolType())
				throw new MarshalException("protocol type " + type + " where " + p.GetProtocolType() + " is expected");
			p.SetSerial(serial);
			p.unmarshal(os);
			return p;
		}

		public Protocol unmarshal_Protocol()
		{
			int type = (int)uncompact_uint32();
			int serial = uncompact_sint32();
			OctetsStream os = body();
			if (type == 0)
				return null;
			Protocol p = Protocol.Create(type, serial);
			// Protocol.Create returning null for an unknown type is reported as a MarshalException
			// rather than returned.
			if (p == null)
				throw new MarshalException("protocol type " + type + " not registered");
			p.unmarshal(os);
			return p;
		}
	}
}
