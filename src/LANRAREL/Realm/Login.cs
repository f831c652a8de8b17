/*
 * Carries one int field, force, moved through an OctetsStream by name and printed by AppendTo.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// （客户端发起的）登陆请求
	/// </summary>
	public class Login : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor hands the literal 10001 to the base, so this constant and that call must
		/// be kept equal by hand.
		/// </summary>
		public const int PROTOCOL_TYPE = 10001;

		/// <summary>
		/// 是否强制登陆
		/// </summary>
		public 		int force = 0;

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public Login() : base(10001, 128)
	    {
	    }

	    /// <summary>
	    /// force is sent as a 32-bit int, not a bool, and read back with unmarshal_int.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "force")
	        {
	            __os__.marshal(this.force);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "force")
	        {
	            this.force = __os__.unmarshal_int();
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{Login:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        // With force 1 the output is "{Login:{type:10001,serial:" followed by the serial and
	        // ",force:1}}".
	        sb.Append(",force:").Append(this.force);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
