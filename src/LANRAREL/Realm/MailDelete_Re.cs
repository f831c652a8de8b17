/*
 * Reply message whose only field is a list of long values. On the wire it is a compact count
 * followed by each long, read back into a new list. AppendTo renders it as type, serial and the
 * bracketed list.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class MailDelete_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=19207;
		///邮件删除成功列表
		public List<long> isDelete = new List<long>();
		public MailDelete_Re() : base ( 19207, 1024 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="isDelete"){
			// Null and empty lists produce the same bytes, a zero count, so after a round trip the
			// two cannot be told apart.
			if(isDelete!=null){
				__os__.compact_uint32((uint)(isDelete.Count));
				for (int i = 0; i < isDelete.Count; ++i){
					__os__.marshal(isDelete[i]);
				}
			}else{
				__os__.compact_uint32((uint)0);
			}
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="isDelete"){
					uint size_isDelete = __os__.uncompact_uint32();
					// A fresh list sized from the count replaces the field. A count above
					// int.MaxValue becomes negative in the cast, and the List constructor throws.
					isDelete = new List<long>((int)size_isDelete);
					for (uint i_isDelete = 0; i_isDelete < size_isDelete; ++i_isDelete){
						long _x_ = 0;
						// Each element is one long read in sequence, so the reader must consume
						// values in the order the writer sent them.
						_x_=__os__.unmarshal_long();
							isDelete.Add(_x_);
					}
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MailDelete_Re:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",isDelete:");
			if(isDelete!=null){
				sb.Append('[');
				for (int i = 0; i < isDelete.Count; ++i){
					// A comma separates elements, giving for example isDelete:[12,40].
					if (i != 0) sb.Append(',');
					sb.Append(isDelete[i]);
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
