/*
 * Request message that holds a list of long mail ids. The ids are written to and read from an
 * OctetsStream as a compact count followed by each id in order, and can be rendered as text.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class MailDelete : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=19206;
		public List<long> mailIds = new List<long>();
		public MailDelete() : base ( 19206, 1024 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="mailIds"){
			// A null list is sent as count zero, so the reader always ends up with a non-null,
			// empty list.
			if(mailIds!=null){
				__os__.compact_uint32((uint)(mailIds.Count));
				for (int i = 0; i < mailIds.Count; ++i){
					__os__.marshal(mailIds[i]);
				}
			}else{
				__os__.compact_uint32((uint)0);
			}
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="mailIds"){
					uint size_mailIds = __os__.uncompact_uint32();
					// Replaces the existing list instead of appending to it, so a second read does
					// not accumulate ids.
					mailIds = new List<long>((int)size_mailIds);
					// Reads exactly the announced number of longs, keeps their wire order and
					// keeps duplicates.
					for (uint i_mailIds = 0; i_mailIds < size_mailIds; ++i_mailIds){
						long _x_ = 0;
						_x_=__os__.unmarshal_long();
							mailIds.Add(_x_);
					}
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MailDelete:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",mailIds:");
			if(mailIds!=null){
				sb.Append('[');
				for (int i = 0; i < mailIds.Count; ++i){
					// For example, ids 3 and 9 render as mailIds:[3,9], and an empty list renders
					// as mailIds:[].
					if (i != 0) sb.Append(',');
					sb.Append(mailIds[i]);
				}
				sb.Append("]");
			}else{
					sb.Append("null");
			}

			sb.Append("}}");
			return sb;
		}
	}
}
