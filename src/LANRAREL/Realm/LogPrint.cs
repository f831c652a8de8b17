/*
 * Carries a string-to-string dictionary. It is written to an OctetsStream as a compact count
 * followed by key and value strings, with a null dictionary sent as count 0. Reading always builds
 * a new dictionary from those pairs. AppendTo prints the entries in braces, passing each key and
 * value through AppendEx.
 */
using System.Collections.Generic;


namespace LANRAREL.Realm
{
	/// <summary>
	/// 事件统计日志
	/// </summary>
	public class LogPrint : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor passes 19800 as a literal along with 102400, rather than this constant.
		/// </summary>
		public const int PROTOCOL_TYPE = 19800;


		/// <summary>
		/// UnmarshalField always replaces this with a new dictionary. It can be null only if code
		/// sets it so, and MarshalField and AppendTo both check for that.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> logMap = new System.Collections.Generic.Dictionary<string, string>();

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public LogPrint() : base(19800, 102400)
	    {
	    }

	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "logMap")
	        {
	            // Null writes count 0, so the receiver reads an empty map.
	            if(this.logMap != null)
	            {
	                __os__.compact_uint32((uint)this.logMap.Count);
	                // Each entry writes its key string and then its value string, so three entries
	                // mean a count of 3 followed by six strings.
	                System.Collections.Generic.Dictionary<string, string>.Enumerator it = this.logMap.GetEnumerator();
	                while(it.MoveNext())
	                {
	                    var _key_ = it.Current.Key;
	                    __os__.marshal(_key_);
	                    var _value_ = it.Current.Value;
	                    __os__.marshal(_value_);
	                }
	            }
	            else
	            {
	                __os__.compact_uint32(0);
	            }
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "logMap")
	        {
	            // Reads the count, then that many key and value string pairs.
	            uint _logMapSize = __os__.uncompact_uint32();
	            this.logMap = new System.Collections.Generic.Dictionary<string, string>();
	            for (uint ci = 0; ci < _logMapSize; ++ci)
	            {
	                string vCurInfo_key = "";
	                vCurInfo_key = __os__.unmarshal_String();
	                string vCurInfo_value = "";
	                vCurInfo_value = __os__.unmarshal_String();
	                // Dictionary.Add throws ArgumentException on a repeated key, so a stream
	                // holding the same key twice fails the read.
	                this.logMap.Add(vCurInfo_key, vCurInfo_value);
	            }
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{LogPrint:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",logMap:");
	        // Entries are separated by commas after the first, each shown as AppendEx(key), then a
	        // colon, then AppendEx(value). A null map prints "null".
	        if(logMap != null)
	        {
	            sb.Append('{');
	            int i = 0;
	            System.Collections.Generic.Dictionary<string, string>.Enumerator it = this.logMap.GetEnumerator();
	            while(it.MoveNext())
	            {
	                if(i++ != 0) sb.Append(',');
	                LANRAREL.IO.ProtocolExtension.AppendEx(sb, it.Current.Key);
	                sb.Append(":");
	                LANRAREL.IO.ProtocolExtension.AppendEx(sb, it.Current.Value);
	            }
	            sb.Append("}");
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
