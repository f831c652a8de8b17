/*
 * Carries a reply with a cost-or-bonus result and a map of long keys to long values. It writes
 * each field to an OctetsStream, reads it back by name, and renders both as text. MarshalField and
 * UnmarshalField handle one named field per call and return false for any other name, so the
 * caller must use the same names on both sides. The map is sent as a compact count followed by key
 * and value pairs.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class MailAttachmentGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=19205;
		/// <summary>
		/// Starts as a real object so a fresh instance has something to write. Unmarshalling passes
		/// this instance in and keeps whatever object the stream returns.
		/// </summary>
		public GCostOrBonusResult mailAwardResult=new GCostOrBonusResult();
		///此邮件已经领取的附件
		public Dictionary<long, long> isAttachmentGetMap = new Dictionary<long, long>();
		public MailAttachmentGet_Re() : base ( 19205, 1024 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="mailAwardResult"){
				__os__.marshal((MarshalData)mailAwardResult);
				return true;
			}else if(fieldName=="isAttachmentGetMap"){
			// A null map is written as count zero, so the receiver gets an empty map rather than
			// null.
			if(isAttachmentGetMap!=null){
				__os__.compact_uint32((uint)(isAttachmentGetMap.Count));
				Dictionary<long, long>.Enumerator it=isAttachmentGetMap.GetEnumerator();
				// Pairs go out in the dictionary's enumeration order. The reader does not depend
				// on that order, because it rebuilds the map by key.
				while(it.MoveNext()){
					long __key = it.Current.Key;
					__os__.marshal(__key);
					long __value = it.Current.Value;
					__os__.marshal(__value);
				}
			}else{
				__os__.compact_uint32((uint)0);
			}
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="mailAwardResult"){
					mailAwardResult=(GCostOrBonusResult)__os__.unmarshal((MarshalData)mailAwardResult);
				return true;
			}else if(fieldName=="isAttachmentGetMap"){
					uint size_isAttachmentGetMap = __os__.uncompact_uint32();
					// The count becomes the initial capacity. A count above int.MaxValue turns
					// negative in the cast, and the Dictionary constructor then throws.
					isAttachmentGetMap = new Dictionary<long, long>((int)size_isAttachmentGetMap);
					for (uint i_isAttachmentGetMap = 0; i_isAttachmentGetMap < size_isAttachmentGetMap; ++i_isAttachmentGetMap){
						long __key = 0;
						__key=__os__.unmarshal_long();
						long __value = 0;
						__value=__os__.unmarshal_long();
						// Add throws on a key that appears twice in the stream, so a repeated key
						// fails the field instead of overwriting the earlier value.
						isAttachmentGetMap.Add(__key, __value);
					}
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MailAttachmentGet_Re:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",mailAwardResult:").AppendEx(mailAwardResult);
			sb.Append(",isAttachmentGetMap:");
			if(isAttachmentGetMap!=null){
				sb.Append('{');
				int count_isAttachmentGetMap=0;
				Dictionary<long, long>.Enumerator it = isAttachmentGetMap.GetEnumerator();
				while(it.MoveNext()){
					// The post-increment puts a comma before every pair except the first. For
					// example, entries 5→1 and 7→0 render as {5:1,7:0}, and an empty map renders
					// as {}.
					if (count_isAttachmentGetMap++ != 0) sb.Append(',');
					sb.Append(it.Current.Key);
					sb.Append(":");
					sb.Append(it.Current.Value);
				}
				sb.Append("}");
			}else{
					sb.Append("null");
			}

			sb.Append("}}");
			return sb;
		}
	}
}
