/*
 * Reply message carrying a map of long keys to long values. On the wire the map is a compact count
 * followed by alternating key and value longs, and it is rebuilt from them into a new Dictionary.
 * AppendTo renders the map as key:value pairs inside braces.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class MailRead_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=19203;
		///此邮件已经阅读
		public Dictionary<long, long> isReadMap = new Dictionary<long, long>();
		public MailRead_Re() : base ( 19203, 1024 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="isReadMap"){
			// Null and empty maps both go out as a zero count, so a receiver never sees null here.
			if(isReadMap!=null){
				__os__.compact_uint32((uint)(isReadMap.Count));
				// Each pair is written key first, then value, and the reader relies on that same
				// order.
				Dictionary<long, long>.Enumerator it=isReadMap.GetEnumerator();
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
			if(fieldName=="isReadMap"){
					uint size_isReadMap = __os__.uncompact_uint32();
					// The new dictionary replaces the old one, sized by the count. An oversized
					// count turns negative in the int cast and makes the constructor throw.
					isReadMap = new Dictionary<long, long>((int)size_isReadMap);
					for (uint i_isReadMap = 0; i_isReadMap < size_isReadMap; ++i_isReadMap){
						long __key = 0;
						__key=__os__.unmarshal_long();
						long __value = 0;
						__value=__os__.unmarshal_long();
						// A duplicate key in the incoming pairs makes Add throw, so a stream with
						// a repeated key cannot be read into this map.
						isReadMap.Add(__key, __value);
					}
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MailRead_Re:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",isReadMap:");
			if(isReadMap!=null){
				sb.Append('{');
				int count_isReadMap=0;
				Dictionary<long, long>.Enumerator it = isReadMap.GetEnumerator();
				while(it.MoveNext()){
					// The counter skips the comma only for the first pair. For example, {8:1,9:0}
					// comes from two entries.
					if (count_isReadMap++ != 0) sb.Append(',');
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
