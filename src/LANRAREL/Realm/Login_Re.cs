/*
 * Carries three longs (serverBornTime, userid and roleid), a nested GRoleData and a raw Octets
 * block. Each is written or read by name through an OctetsStream. AppendTo prints the longs
 * directly and hands roledata and data to AppendEx.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	/// <summary>
	/// (客户端经realmbridge发起的)登陆成功应答。
	/// </summary>
	public class Login_Re : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// The constructor passes 10002 as a literal together with 2048000, not this constant.
		/// </summary>
		public const int PROTOCOL_TYPE = 10002;

		/// <summary>
		/// 服务器开服时间，用来做客户端与服务器的时差修正
		/// </summary>
		public 		long serverBornTime = 0L;
		/// <summary>
		/// userid and roleid are both written and read as longs.
		/// </summary>
		public 		long userid = 0L;
		public long roleid = 0L;
		/// <summary>
		/// 角色简单信息，用于角色创建后直接进入游戏
		/// </summary>
		public GRoleData roledata = new GRoleData();
		/// <summary>
		/// An opaque byte block. This code only copies it through the stream and the text form,
		/// without looking inside.
		/// </summary>
		public LANRAREL.Common.Octets data = new LANRAREL.Common.Octets();

		/// <summary>
		/// ---------------------构造函数----------------------------------
		/// </summary>
		public Login_Re() : base(10002, 2048000)
	    {
	    }

	    /// <summary>
	    /// Five names are handled: three longs, the nested roledata and the Octets block. Any other
	    /// name returns false.
	    /// </summary>
	    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "serverBornTime")
	        {
	            __os__.marshal(this.serverBornTime);
	            return true;
	        }
	        else if (fieldName == "userid")
	        {
	            __os__.marshal(this.userid);
	            return true;
	        }
			else if (fieldName == "roleid")
			{
				__os__.marshal(this.roleid);
				return true;
			}
	        else if (fieldName == "roledata")
	        {
	            __os__.marshal(this.roledata);
	            return true;
	        }
	        else if (fieldName == "data")
	        {
	            __os__.marshal(this.data);
	            return true;
	        }
	        else return false;
	    }

	    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	    {
	        if (fieldName == "serverBornTime")
	        {
	            this.serverBornTime = __os__.unmarshal_long();
	            return true;
	        }
	        else if (fieldName == "userid")
	        {
	            this.userid = __os__.unmarshal_long();
	            return true;
	        }
			else if (fieldName == "roleid")
			{
				this.roleid = __os__.unmarshal_long();
				return true;
			}
	        else if (fieldName == "roledata")
	        {
	            // The current roledata is passed to unmarshal and the returned object is cast
	            // back. Anything other than a GRoleData throws InvalidCastException.
	            this.roledata = (GRoleData)__os__.unmarshal(this.roledata);
	            return true;
	        }
	        else if (fieldName == "data")
	        {
	            // The Octets returned by the stream replace the existing data object.
	            this.data = __os__.unmarshal_Octets();
	            return true;
	        }
	        else return false;
	    }

	    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	    {
	        sb.Append("{Login_Re:{");
	        sb.Append("type:").Append(this.GetProtocolType());
	        sb.Append(",serial:").Append(this.GetSerial());
	        sb.Append(",serverBornTime:").Append(this.serverBornTime);
	        sb.Append(",userid:").Append(this.userid);
			sb.Append(",roleid:").Append(this.roleid);
			// The cast picks the MarshalData overload of AppendEx. data on the next line goes to
			// the Octets overload.
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",roledata:"), (LANRAREL.Common.MarshalData)this.roledata);
	        LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",data:"), this.data);
	        sb.Append("}}");
	        return sb;
	    }
	}
}
