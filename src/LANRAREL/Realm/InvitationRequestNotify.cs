/*
 * Carries a notice about one invitation. It holds the invitation id, a request type byte, the
 * inviter's id and name, a set of int and long profile values, and a MarshalData payload.
 * MarshalField writes one named field into an OctetsStream and UnmarshalField reads one back, so
 * the caller decides the field order by the names it passes. Each pair of write and read branches
 * for a name must use the same type. AppendTo lists the fields as text in declaration order.
 */
namespace LANRAREL.Realm
{
	/// <summary>
	/// 好友请求通知（ realm－》目标玩家服务器－》玩家客户端）
	/// </summary>
	public class InvitationRequestNotify : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor passes 20353 to the base as a literal rather than referring to this
		/// constant, so the two only agree by value.
		/// </summary>
		public const int PROTOCOL_TYPE = 20353;

		/// <summary>
		/// 请求唯一的id 
		/// </summary>
		public 		long invitationId = 0L;
		/// <summary>
		/// 请求类型 
		/// </summary>
	    public byte iType = 0;
		/// <summary>
		/// role id
		/// </summary>
		public 		long inviter = 0L;
		/// <summary>
		/// 名字 
		/// </summary>
		public 		string inviterName = "";
		/// <summary>
		/// 等级 
		/// </summary>
		public 		int inviterLevel = 0;
		/// <summary>
		/// 战力 
		/// </summary>
		public 		long inviterFightPower = 0L;
		/// <summary>
		/// 主角职业 
		/// </summary>
		public 		int inviterCareerId = 0;
		/// <summary>
		/// 主角脸型 
		/// </summary>
		public 		int inviterFaceId = 0;
		/// <summary>
		/// 主角发型 
		/// </summary>
		public 		int inviterHairId = 0;
		/// <summary>
		/// 主角发色 
		/// </summary>
		public 		int inviterHairColor = 0;
		/// <summary>
		/// 主角英雄模板id
		/// </summary>
		public 		int inviterMainHeroId = 0;
		/// <summary>
		/// 各请求类型自己的数据 
		/// </summary>
		public LANRAREL.Common.MarshalData inviteData = null;
		/// <summary>
		/// 邀请者等阶 
		/// </summary>
		public 		int inviterUpStar = 0;
		/// <summary>
		/// VIP等级 
		/// </summary>
		public 		int inviterVIPLevel = 0;

	    public InvitationRequestNotify() : base(20353, 1024)
	    {
	    }

	    /// <summary>
	    /// Handles fourteen field names in one if/else chain. A name near the end, such as
	    /// inviterVIPLevel, is compared against every earlier name before it matches. Longs go out
	    /// for invitationId, inviter and inviterFightPower. iType goes out as a byte, inviterName
	    /// as a string and inviteData as MarshalData. Every other field is an int. A name not in
	    /// the chain returns false.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "invitationId")
	        {
	            __os__.marshal(this.invitationId);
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
	        else if (fieldName == "inviterLevel")
	        {
	            __os__.marshal(this.inviterLevel);
	            return true;
	        }
	        else if (fieldName == "inviterFightPower")
	        {
	            __os__.marshal(this.inviterFightPower);
	            return true;
	        }
	        else if (fieldName == "inviterCareerId")
	        {
	            __os__.marshal(this.inviterCareerId);
	            return true;
	        }
	        else if (fieldName == "inviterFaceId")
	        {
	            __os__.marshal(this.inviterFaceId);
	            return true;
	        }
	        else if (fieldName == "inviterHairId")
	        {
	            __os__.marshal(this.inviterHairId);
	            return true;
	        }
	        else if (fieldName == "inviterHairColor")
	        {
	            __os__.marshal(this.inviterHairColor);
	            return true;
	        }
	        else if (fieldName == "inviterMainHeroId")
	        {
	            __os__.marshal(this.inviterMainHeroId);
	            return true;
	        }
	        else if (fieldName == "inviteData")
	        {
	            // inviteData is the only field here whose default is null rather than a value or
	            // object. It is handed to marshal unchanged, so what the stream does with a null
	            // MarshalData applies to every notice sent without a payload.
	            __os__.marshal(this.inviteData);
	            return true;
	        }
	        else if (fieldName == "inviterUpStar")
	        {
	            __os__.marshal(this.inviterUpStar);
	            return true;
	        }
	        else if (fieldName == "inviterVIPLevel")
	        {
	            __os__.marshal(this.inviterVIPLevel);
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// Mirrors MarshalField branch for branch. Each name is read with the unmarshal method for
	    /// the type it was written with, for example unmarshal_byte for iType and unmarshal_int for
	    /// inviterLevel. Adding a field means adding a branch in both methods under the same name
	    /// string.
	    /// </summary>
	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "invitationId")
	        {
	            this.invitationId = __os__.unmarshal_long();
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
	        else if (fieldName == "inviterLevel")
	        {
	            this.inviterLevel = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "inviterFightPower")
	        {
	            this.inviterFightPower = __os__.unmarshal_long();
	            return true;
	        }
	        else if (fieldName == "inviterCareerId")
	        {
	            this.inviterCareerId = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "inviterFaceId")
	        {
	            this.inviterFaceId = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "inviterHairId")
	        {
	            this.inviterHairId = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "inviterHairColor")
	        {
	            this.inviterHairColor = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "inviterMainHeroId")
	        {
	            this.inviterMainHeroId = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "inviteData")
	        {
	            // unmarshal_MarshalData is given no existing instance. Its return value simply
	            // replaces whatever inviteData held before.
	            this.inviteData = __os__.unmarshal_MarshalData();
	            return true;
	        }
	        else if (fieldName == "inviterUpStar")
	        {
	            this.inviterUpStar = __os__.unmarshal_int();
	            return true;
	        }
	        else if (fieldName == "inviterVIPLevel")
	        {
	            this.inviterVIPLevel = __os__.unmarshal_int();
	            return true;
	        }
	        else return false;
	    }

	    /// <summary>
	    /// Appends fields in declaration order, using AppendEx for the name string and the payload.
	    /// With invitationId 5, iType 1 and inviter 9, the text begins
	    /// "{InvitationRequestNotify:{type:20353,serial:" and then continues with the serial,
	    /// ",invitationId:5,iType:1,inviter:9,inviterName:".
	    /// </summary>
	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{InvitationRequestNotify:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",invitationId:").Append(this.invitationId);
	        sb.Append(",iType:").Append(this.iType);
	        sb.Append(",inviter:").Append(this.inviter);
	        LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",inviterName:"), this.inviterName);
	        sb.Append(",inviterLevel:").Append(this.inviterLevel);
	        sb.Append(",inviterFightPower:").Append(this.inviterFightPower);
	        sb.Append(",inviterCareerId:").Append(this.inviterCareerId);
	        sb.Append(",inviterFaceId:").Append(this.inviterFaceId);
	        sb.Append(",inviterHairId:").Append(this.inviterHairId);
	        sb.Append(",inviterHairColor:").Append(this.inviterHairColor);
	        sb.Append(",inviterMainHeroId:").Append(this.inviterMainHeroId);
	        // inviteData is already typed as MarshalData, so no cast is needed here, unlike the
	        // nested objects in other messages.
	        LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",inviteData:"), this.inviteData);
	        sb.Append(",inviterUpStar:").Append(this.inviterUpStar);
	        sb.Append(",inviterVIPLevel:").Append(this.inviterVIPLevel);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
