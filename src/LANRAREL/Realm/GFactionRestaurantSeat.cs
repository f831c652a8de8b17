/*
 * Describes one seat as a numbered position plus a nested GSimpleRoleInfo, and converts its index
 * and info fields to and from an OctetsStream by name.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	// 饭桌座位
	public class GFactionRestaurantSeat : LANRAREL.Common.MarshalData
	{
		public int index = 0; // 座位编号
		public GSimpleRoleInfo info = new GSimpleRoleInfo(); // 座位角色信息
		public GFactionRestaurantSeat()
		{
		}

		public override int GetDataType() 
		{
			return 100;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
		if (fieldName == "info")
			{
				__os__.marshal(info);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "info")
			{
				// The existing info object is handed to the stream, and the returned object, cast
				// to GSimpleRoleInfo, replaces it.
				info = (GSimpleRoleInfo)__os__.unmarshal(info);
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Renders as {GFactionRestaurantSeat:{index:3,info:...}}, with the text for info
			// supplied by AppendEx.
			sb.Append("{GFactionRestaurantSeat:{");
			sb.Append("index:").Append(index);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",info:"), info);
			sb.Append("}}");
			return sb;
		}

	}

}
