/*
 * Carries one string key, written and read through an OctetsStream under the name "key". Its text
 * form hides the value.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 协议加密Key
	/// </summary>
	public class KeyExchange : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// 13 appears again as a literal in the constructor, independent of this constant.
		/// </summary>
		public const int PROTOCOL_TYPE = 13;

		/// <summary>
		/// 加密Key
		/// </summary>
		public 		string key = "";

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public KeyExchange() : base(13, 128)
	    {
	    }

	    /// <summary>
	    /// The key is written as a string. Any other field name returns false.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "key")
	        {
	            __os__.marshal(this.key);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "key")
	        {
	            this.key = __os__.unmarshal_String();
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{KeyExchange:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        // The key's content is never appended. Whatever it holds, the text shows ",key:***".
	        sb.Append(",key:").Append("***");
	        sb.Append("}}");
	        return sb;
	    }
	}
}
