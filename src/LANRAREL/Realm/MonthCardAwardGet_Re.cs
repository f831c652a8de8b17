/*
 * Reply message carrying one cost-or-bonus result, called award. It is handled by name in both
 * field hooks, and AppendTo renders it with AppendEx.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MonthCardAwardGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20005;
		/// <summary>
		/// Initialised up front so a reply built without setting award still marshals an object.
		/// </summary>
		public GCostOrBonusResult award=new GCostOrBonusResult();
		public MonthCardAwardGet_Re() : base ( 20005, 2048 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="award"){
				__os__.marshal((MarshalData)award);
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="award"){
					// Unmarshal receives the current award, and the field takes the returned
					// object cast back to GCostOrBonusResult.
					award=(GCostOrBonusResult)__os__.unmarshal((MarshalData)award);
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MonthCardAwardGet_Re:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",award:").AppendEx(award);
			sb.Append("}}");
			return sb;
		}
	}
}
