/*
 * Defines message type 10009, which carries a list of GDebugCommandEntry items. The list is
 * written as a compact count followed by each entry, and read back by taking that count and
 * unmarshalling that many new entries into a fresh list. A null list is sent as count 0 and so
 * arrives empty. AppendTo prints the entries in brackets, separated by commas, or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DebugCommand : Protocol
	{
		public const int PROTOCOL_TYPE = 10009;

		public List<GDebugCommandEntry> commands = new List<GDebugCommandEntry>();

		public DebugCommand() : base(10009, 1024000) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "commands")
			{
				if (commands != null)
				{
					__os__.compact_uint32((uint)commands.Count);
					for (int __i__ = 0; __i__ < commands.Count; ++__i__)
						__os__.marshal(commands[__i__]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "commands")
			{
				uint size = __os__.uncompact_uint32();
				commands = new List<GDebugCommandEntry>((int)size);
				for (uint i = 0; i < size; ++i)
				{
					// Each entry starts as a new instance handed to unmarshal; the returned
					// object, cast back, is what gets added.
					GDebugCommandEntry __v__ = new GDebugCommandEntry();
					__v__ = (GDebugCommandEntry)(__os__.unmarshal(__v__));
					commands.Add(__v__);
				}
				return true;
			}
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DebugCommand:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",commands:");
			if (commands != null)
			{
				sb.Append("[");
				for (int i = 0; i < commands.Count; ++i)
				{
					if (i != 0)
						sb.Append(",");
					ProtocolExtension.AppendEx(sb, commands[i]);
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
	}
}
