/*
 * Protocol message of type 21004 carrying two ints, dungeonid and index, each encoded and decoded
 * under its own key; FactionBossDungeonRewardGet_Re (21005) echoes both and adds a reward list.
 */
namespace LANRAREL.Realm
{
	public class FactionBossDungeonRewardGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21004;

		//value
		public int dungeonid = 0;
		public int index = 0;

		public FactionBossDungeonRewardGet() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonid")
			{
				__os__.marshal(dungeonid);
				return true;
			}
			if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonid")
			{
				dungeonid = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		/// <summary>
		/// For dungeonid 7 and index 2 this yields
		/// {FactionBossDungeonRewardGet:{type:T,serial:S,dungeonid:7,index:2}}, where T and S come
		/// from GetProtocolType and GetSerial.
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossDungeonRewardGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonid:").Append(dungeonid);
			sb.Append(",index:").Append(index);
			sb.Append("}}");
			return sb;
		}

	}

}
