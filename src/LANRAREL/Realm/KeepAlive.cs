/*
 * Carries two longs, t and timezone, written and read by name through an OctetsStream and printed
 * by AppendTo. Its protocol type is 1.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using LitJson;

namespace LANRAREL.Realm
{
	/// <summary>
	/// 维持心跳
	/// </summary>
	public class KeepAlive : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor passes 1 to the base as a literal together with 32, rather than using
		/// this constant.
		/// </summary>
		public const int PROTOCOL_TYPE = 1;

		/// <summary>
		/// 当前时间
		/// </summary>
		public 		long t = 0L;
		/// <summary>
		/// 设备所属时区
		/// </summary>	
		public 		long timezone = 0L;

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public KeepAlive() : base(1, 32)
	    {
	    }

	    /// <summary>
	    /// Both fields go out as longs. A name other than t or timezone returns false.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "t")
	        {
	            __os__.marshal(this.t);
	            return true;
	        }
			else if (fieldName == "timezone")
			{
				__os__.marshal(this.timezone);
				return true;
			}
	        else return false;
	    }

	    /// <summary>
	    /// Both fields are read back with unmarshal_long, matching the writes.
	    /// </summary>
	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "t")
	        {
	            this.t = __os__.unmarshal_long();
	            return true;
	        }
			else if (fieldName == "timezone")
			{
				this.timezone = __os__.unmarshal_long();
				return true;
			}
	        else return false;
	    }

	    /// <summary>
	    /// With t 1000 and timezone 8, the fields print as ",t:1000,timezone:8".
	    /// </summary>
	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{KeepAlive:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",t:").Append(this.t);
	        sb.Append(",timezone:").Append(this.timezone);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
