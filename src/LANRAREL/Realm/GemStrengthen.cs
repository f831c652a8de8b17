/*
 * Packs one long id and a list of long ids into a message of type 10454, with one handler per
 * field name for writing to and reading from an OctetsStream, plus a text dump for logs.
 * MarshalField and UnmarshalField each match the name, move only that field and return true. Any
 * other name returns false. The list is written as a compact unsigned count followed by its
 * elements, and it is read back in the same layout, so the two methods must keep that layout
 * identical.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GemStrengthen : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10454;

	/// <summary>
	/// Read and written as a plain long under the name "uuid".
	/// </summary>
	public long uuid = 0L;
	/// <summary>
	/// Starts empty. A null list is still written, as count zero.
	/// </summary>
	public System.Collections.Generic.List<long> uuid_list = new System.Collections.Generic.List<long>();

	public GemStrengthen() : base(10454, 2048) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "uuid")
		{
			__os__.marshal (uuid);
			return true;
		}
		if (fieldName == "uuid_list")
		{
			// A null list and an empty list produce the same bytes, a single compact zero, so a
			// receiver rebuilds an empty list and never gets null.
			if (uuid_list != null)
			{
				// Example: the list [5, 7] is written as count 2, then 5, then 7.
				__os__.compact_uint32((uint)uuid_list.Count);
				for (int __i__ = 0; __i__ < uuid_list.Count; ++__i__)
				{
					__os__.marshal(uuid_list[__i__]);
				}
			}
			else
			{
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "uuid")
		{
			uuid = __os__.unmarshal_long ();
			return true;
		}
		if (fieldName == "uuid_list")
		{
			// The count is read before any element, mirroring the order MarshalField writes them
			// in.
			uint uuid_list_size = __os__.uncompact_uint32();
			// The list grows as elements are read; it is not sized from the received count.
			uuid_list = new System.Collections.Generic.List<long>();
			for (uint uuid_list_i = 0; uuid_list_i < uuid_list_size; ++uuid_list_i)
			{
				long _uuid_list_x_ = 0L;
				_uuid_list_x_ = __os__.unmarshal_long();
				uuid_list.Add (_uuid_list_x_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GemStrengthen:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",uuid:").Append(uuid);
		sb.Append(",uuid_list:");
		// The dump tells null ("null") apart from empty ("[]"), even though the wire encoding does
		// not.
		if (uuid_list != null)
		{
			sb.Append('[');
			for (int __i0__ = 0; __i0__ < uuid_list.Count; ++__i0__)
			{
				if (__i0__ != 0) sb.Append(',');
				sb.Append(uuid_list[__i0__]);
			}
			sb.Append("]");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
} // class GemStrengthen
} // namespace LANRAREL.Realm
