/*
 * Carries a yes-or-no answer together with a long invitation id. It turns these to and from an
 * OctetsStream one named field per call. MarshalField and UnmarshalField each handle a single
 * field name, so the order of fields on the wire is set by the sequence of names the caller passes
 * in. AppendTo builds a text form of the same values.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 好友请求反馈（ 客户端－ 》服务器－》realm－》目标玩家服务器－》玩家客户端）
	/// </summary>
	public class InvitationRequestAck : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor passes the literal 20354 to the base rather than this constant, so
		/// editing one does not change the other.
		/// </summary>
		public const int PROTOCOL_TYPE = 20354;

		/// <summary>
		/// 是否同意， true 表示同意， false 表示拒绝 
		/// </summary>
		public 		bool ack = false;
		/// <summary>
		/// 请求唯一的id 
		/// </summary>
		public 		long invitationId = 0L;

	    /// <summary>
	    /// ---------------------构造函数----------------------------------
	    /// </summary>
	    public InvitationRequestAck() : base(20354, 1024)
	    {
	    }

	    /// <summary>
	    /// Writes only the field whose name matches and returns true. Any other name returns false
	    /// and writes nothing. ack goes out as a bool and invitationId as a long, and these types
	    /// must stay in step with the reads in UnmarshalField.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "ack")
	        {
	            __os__.marshal(this.ack);
	            return true;
	        }
	        else if (fieldName == "invitationId")
	        {
	            __os__.marshal(this.invitationId);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "ack")
	        {
	            this.ack = __os__.unmarshal_bool();
	            return true;
	        }
	        else if (fieldName == "invitationId")
	        {
	            this.invitationId = __os__.unmarshal_long();
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// StringBuilder.Append writes a bool as True or False. With ack true and invitationId 42,
	    /// the text ends ",ack:True,invitationId:42}}".
	    /// </summary>
	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{InvitationRequestAck:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",ack:").Append(this.ack);
	        sb.Append(",invitationId:").Append(this.invitationId);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
