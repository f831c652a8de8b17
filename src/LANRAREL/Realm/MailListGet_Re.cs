/*
 * Reply message carrying a version string and a list of GMail structures. Each field is written to
 * or read from an OctetsStream by name, and the list is sent as a compact count followed by each
 * structure. AppendTo renders the string and every element through AppendEx.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class MailListGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=19201;
		/// <summary>
		/// Defaults to an empty string, so marshalling works without setting it first.
		/// </summary>
		public string version="";
		///所有邮件列表
		public List<GMail> mailList = new List<GMail>();
		public MailListGet_Re() : base ( 19201, 4096 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="version"){
				__os__.marshal(version);
				return true;
			}else if(fieldName=="mailList"){
			// A null list is written as count zero and comes back as an empty list.
			if(mailList!=null){
				__os__.compact_uint32((uint)(mailList.Count));
				for (int i = 0; i < mailList.Count; ++i){
					__os__.marshal((MarshalData)mailList[i]);
				}
			}else{
				__os__.compact_uint32((uint)0);
			}
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="version"){
					version=__os__.unmarshal_String();
				return true;
			}else if(fieldName=="mailList"){
					uint size_mailList = __os__.uncompact_uint32();
					mailList = new List<GMail>((int)size_mailList);
					for (uint i_mailList = 0; i_mailList < size_mailList; ++i_mailList){
						// A new GMail is created on each pass and handed to unmarshal. The object
						// unmarshal returns is the one added to the list.
						GMail _x_ = new GMail();
						_x_=(GMail)__os__.unmarshal((MarshalData)_x_);
							mailList.Add(_x_);
					}
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MailListGet_Re:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",version:").AppendEx(version);
			sb.Append(",mailList:");
			if(mailList!=null){
				sb.Append('[');
				for (int i = 0; i < mailList.Count; ++i){
					// Elements are comma-separated inside brackets. A null list prints null
					// instead of [].
					if (i != 0) sb.Append(',');
					sb.AppendEx(mailList[i]);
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
