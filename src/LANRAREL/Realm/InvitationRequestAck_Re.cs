/*
 * Carries an answer flag, a request type byte, a long id and a name string. It moves them between
 * the object and an OctetsStream one named field per call. Fields are matched by string literals,
 * so renaming a C# field without changing its literal leaves it unmatched in both directions.
 * AppendTo renders the same four values as text.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 对方回复以后，通知邀请者
	/// </summary>
	public class InvitationRequestAck_Re : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The value is repeated as a literal in the constructor's base call, not taken from this
		/// constant.
		/// </summary>
		public const int PROTOCOL_TYPE = 20355;

		/// <summary>
		/// 是否同意
		/// </summary>
		public 		bool ack = false;
		/// <summary>
		/// 请求类型 
		/// </summary>
		public 		byte iType = 0;
		/// <summary>
		/// 自己的id
		/// </summary>
		public 		long inviter = 0L;
		/// <summary>
		/// 自己的名字 
		/// </summary>
		public 		string inviterName = "";

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public InvitationRequestAck_Re() : base(20355, 1024)
	    {
	    }

	    /// <summary>
	    /// Each branch writes one field in its own wire type: bool for ack, byte for iType, long
	    /// for inviter and string for inviterName. An unknown name returns false and leaves the
	    /// stream untouched.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "ack")
	        {
	            __os__.marshal(this.ack);
	            return true;
	        }
	        else if (fieldName == "iType")
	        {
	            __os__.marshal(this.iType);
	            return true;
	        }
	        else if (fieldName == "inviter")
	        {
	            __os__.marshal(this.inviter);
	            return true;
	        }
	        else if (fieldName == "inviterName")
	        {
	            __os__.marshal(this.inviterName);
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// Each read uses the same type as the matching write. For example, iType is written as a
	    /// byte and read back with unmarshal_byte. If a field's type changes, both methods must
	    /// change together to keep the stream in step.
	    /// </summary>
	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "ack")
	        {
	            this.ack = __os__.unmarshal_bool();
	            return true;
	        }
	        else if (fieldName == "iType")
	        {
	            this.iType = __os__.unmarshal_byte();
	            return true;
	        }
	        else if (fieldName == "inviter")
	        {
	            this.inviter = __os__.unmarshal_long();
	            return true;
	        }
	        else if (fieldName == "inviterName")
	        {
	            this.inviterName = __os__.unmarshal_String();
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// The numbers and the bool go through plain Append, while inviterName goes through
	    /// ProtocolExtension.AppendEx. With ack false, iType 2 and inviter 7, the text reads
	    /// ",ack:False,iType:2,inviter:7,inviterName:" followed by whatever AppendEx writes for the
	    /// name.
	    /// </summary>
	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{InvitationRequestAck_Re:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",ack:").Append(this.ack);
	        sb.Append(",iType:").Append(this.iType);
	        sb.Append(",inviter:").Append(this.inviter);
	        LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",inviterName:"), this.inviterName);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
