/*
 * Request message carrying request_heroes, a list of long values. It is sent as a compact count
 * followed by each long. It is read back by taking the count and then that many longs into a new
 * list. AppendTo prints it as a bracketed list.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionTrainingGroundHeroRefresh : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 19782;
		public List<long> request_heroes = new List<long>();
		public FactionTrainingGroundHeroRefresh() : base(19782, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "request_heroes")
			{
				// A null list is sent as count 0, so the receiver cannot tell null from an empty
				// request.
				if (request_heroes != null)
				{
					__os__.compact_uint32((uint)request_heroes.Count);
					for (int __i = 0; __i < request_heroes.Count; __i++)
					{
						__os__.marshal(request_heroes[__i]);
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
			if (fieldName == "request_heroes")
			{
				request_heroes = new List<long>();
				uint __size = __os__.uncompact_uint32();
				// Capacity is taken from the read count. A count above int.MaxValue becomes
				// negative in the cast, and the List constructor throws.
				request_heroes = new List<long>((int)__size);
				for (uint __i = 0; __i < __size; __i++)
				{
					long __v = 0;
					__v = __os__.unmarshal_long();
					request_heroes.Add(__v);
				}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionTrainingGroundHeroRefresh:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",request_heroes:");
			if (request_heroes != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < request_heroes.Count; __i++)
				{
					if (__i != 0) sb.Append(',');
					// The values are longs and are appended directly, so 5 and 8 print as
					// request_heroes:[5,8].
					sb.Append(request_heroes[__i]);}
				sb.Append("]");
			}else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
